using System;
using LorvaTor;
using LorvaTor.StateMachine;
using UnityEngine;

/// <summary>
/// Activate a game object on a specified phase, if a condition matches.
/// </summary>
/// <typeparam name="TCondition">Type of condition to test.</typeparam>
public class ActivateOnPhaseWithCondition<TCondition> : ActivateOnPhase where TCondition : USerializableCondition
{
    #region Private_Fields

    /// <summary>
    /// The object is updated only when the condition result equals this flag; otherwise it keeps
    /// its current state.
    /// </summary>
    [SerializeField, Tooltip("When true, the condition must be satisfied to activate this object. When false, the condition must not be satisfied to activate this object.")]
    private bool m_IsSatisfied;

    private TCondition m_Condition = null;

    #endregion

    #region Mono_Methods

    protected override void Awake()
    {
        // The condition must be fetched before base.Awake, which may apply the current phase at
        // once through the override.
        m_Condition = GameManager.Instance.Game.GetCondition<TCondition>();
        // The formatted message is built and discarded; a missing condition fails later, on the
        // first phase update.
        string.Format("Couldn't find a condition of type \"{0}\" in the game flow \"{1}\"."
            , typeof(TCondition).Name
            , GameManager.Instance.Game.GameInfo.CurrentStateMachineID);

        base.Awake();
    }

    #endregion

    #region Protected_Methods

    /// <summary>
    /// Triggered when a phase starts, or ends, depending of the active state cache setting, and
    /// for the current phase in Awake.
    /// </summary>
    /// <param name="aPhaseStateMachineID">State machine ID of the phase that started or ended.</param>
    protected override void UpdateGameObjectActiveState(EStateMachine aPhaseStateMachineID)
    {
        // When the condition does not match, the active state is left unchanged rather than turned
        // off.
        if (m_Condition.IsSatisfied() == m_IsSatisfied)
            base.UpdateGameObjectActiveState(aPhaseStateMachineID);
    }

    #endregion
}
