using RentaBex.WelviNor.Game.Domain.GameState.Events;
using UnityEngine;

/// <summary>
/// Activate a game object after the first device passed.
/// </summary>
public class ActivateOnDevicePassed : MonoBehaviour
{
    #region Mono_Methods

    /// <summary>
    /// Called when initializing the script.
    /// </summary>
    void Awake()
    {
        // Subscribed in Awake, before hiding, so the handler still runs while the object is
        // inactive.
        HandleEventState<PlayerChange>.GameStateEventHandled += OnPlayerChangeHandled;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Called when destroying the instance.
    /// </summary>
    void OnDestroy()
    {
        HandleEventState<PlayerChange>.GameStateEventHandled -= OnPlayerChangeHandled;
    }

    #endregion

    #region Protected_Methods

    /// <summary>
    /// Triggered when the player change event has been handled.
    /// </summary>
    /// <param name="aPlayerChange">Player change that has been handled.</param>
    void OnPlayerChangeHandled(PlayerChange aPlayerChange)
    {
        // Player changes during the PlayerOrder phase do not count as a device pass.
        EStateMachine current_phase = GameManager.Instance.Game.GameFlow.CurrentPhase;
        if (EStateMachine.PlayerOrder != current_phase)
            gameObject.SetActive(true);
    }

    #endregion
}
