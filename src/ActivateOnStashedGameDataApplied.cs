using UnityEngine;

/// <summary>
/// Activate a game object after stashed game data has been applied.
/// </summary>
public class ActivateOnStashedGameDataApplied : MonoBehaviour
{
    #region Mono_Methods

    /// <summary>
    /// Called when initializing the script.
    /// </summary>
    void Awake()
    {
        // Subscribed before hiding so the inactive object is shown when stashed data is applied.
        ApplyStashedGameDataState.StashedGameDataApplied += OnStashedGameDataApplied;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Called when destroying the instance.
    /// </summary>
    void OnDestroy()
    {
        ApplyStashedGameDataState.StashedGameDataApplied -= OnStashedGameDataApplied;
    }

    #endregion

    #region Protected_Methods

    /// <summary>
    /// Triggered when to stashed game data has been applied.
    /// </summary>
    /// <param name="aArgs">Applied stashed game.</param>
    void OnStashedGameDataApplied(StashGameDataService.StashedGameData aArgs)
    {
        gameObject.SetActive(true);
    }

    #endregion
}
