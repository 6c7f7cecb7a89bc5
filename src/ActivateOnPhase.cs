using LorvaTor;
using UnityEngine;

/// <summary>
/// Activate a game object in a specified phase.
/// </summary>
public class ActivateOnPhase : MonoBehaviour
{
    #region Protected_Fields

    [SerializeField, Tooltip("If true, will activate when phase specified starts. Otherwise will activate when phase ends.")]
    private bool m_ActivateOnPhaseStart = true;
    [SerializeField, Tooltip("The phase in which we want to activate the game object this script is attached to.")]
    private EStateMachine m_PhaseStateMachineID;

    #endregion

    #region Mono_Methods

    /// <summary>
    /// Called when initializing the instance.
    /// </summary>
    protected virtual void Awake()
    {
        // Only the start mode applies the current phase at once; the end mode waits for the first
        // phase end.
        if (m_ActivateOnPhaseStart)
        {
            TM_Phase.PhaseStart += UpdateGameObjectActiveState;
            UpdateGameObjectActiveState(GameManager.Instance.Game.GameFlow.CurrentPhase);
        }
        else
        {
            TM_Phase.PhaseEnd += UpdateGameObjectActiveState;
        }
    }

    /// <summary>
    /// Called when destroying the instance.
    /// </summary>
    void OnDestroy()
    {
        // Unsubscribes from the same event chosen in Awake; changing m_ActivateOnPhaseStart at
        // runtime would leave the handler attached.
        if (m_ActivateOnPhaseStart)
        {
            TM_Phase.PhaseStart -= UpdateGameObjectActiveState;
        }
        else
        {
            TM_Phase.PhaseEnd -= UpdateGameObjectActiveState;
        }
    }

    #endregion

    #region Private_Methods

    /// <summary>
    /// Updates the game object's active state given a state machine ID.
    /// </summary>
    /// <param name="aPhaseStateMachineID">State machine ID to update from.</param>
    protected virtual void UpdateGameObjectActiveState(EStateMachine aPhaseStateMachineID)
    {
        bool is_activated = m_PhaseStateMachineID == aPhaseStateMachineID;
        // SetActive is called only on change, to avoid needless enable and disable callbacks.
        if (is_activated != gameObject.activeInHierarchy)
            gameObject.SetActive(is_activated);
    }

    #endregion

    #region Protected_Methods

    /// <summary>
    /// Triggered when a phase starts, or ends, depending of the active state cache setting.
    /// </summary>
    /// <param name="aPhase">Phase that started or ended.</param>
    protected virtual void UpdateGameObjectActiveState(TM_Phase aPhase)
    {
        UpdateGameObjectActiveState(aPhase.StateMachineID);
    }

    #endregion
}
