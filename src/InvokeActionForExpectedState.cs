/*
 * Invokes a configured action when a state machine's current state matches an expected state. The
 * check runs on enable against the assigned machine, and can also be called from outside with any
 * sender. Only a sender that is a USerializableStateMachine can trigger the action.
 */
using LorvaTor.StateMachine;
using LorvaTor.Events;
using UnityEngine;

public class InvokeActionForExpectedState : MonoBehaviour
{
    #region Private_Fields

    [SerializeField, Tooltip("State machine to check the current state on Enable.")]
    private USerializableStateMachine m_StateMachine = null;
    [SerializeField, Tooltip("Expected current state of the state machine.")]
    private USerializableState m_ExpectedState = null;
    [SerializeField, Tooltip("Action to invoke when the current state matches the expected state.")]
    private UnitySenderEvent m_Action = null;

    #endregion

    #region Mono_Methods

    /// <summary>
    /// With no machine assigned, nothing is checked on enable.
    /// </summary>
    void OnEnable()
    {
        if (null == m_StateMachine)
            return;
        TryInvokeAction(m_StateMachine);
    }

    #endregion

    #region Public_Methods

    /// <summary>
    /// A sender that is not a USerializableStateMachine becomes null and is ignored. The same
    /// sender is passed on to the action.
    /// </summary>
    public void TryInvokeAction(Object aSender)
    {
        IStateMachine state_machine = aSender as USerializableStateMachine;
        // The object casts force a reference comparison and bypass UnityEngine.Object's overloaded
        // equality, so a null current state matches a null expected state.
        if (state_machine != null && (object)state_machine.CurrentState == (object)m_ExpectedState)
            m_Action.Invoke(aSender);
    }

    #endregion
}
