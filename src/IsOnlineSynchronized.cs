/*
 * Condition that reads the IsSynchronized flag of the online synchronization service, the same
 * service CommitActionToServer desynchronizes when it begins. The reference is held only from
 * Begin to End.
 */
using LorvaTor.StateMachine;
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "State Machine/TM_Conditions/OnlineSynchronisation/IsOnlineSynchronized")]
public class IsOnlineSynchronized : USerializableCondition
{
    private OnlineSynchronizationService m_OnlineSynchronizationService;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        m_OnlineSynchronizationService = aServiceProvider.GetOnlineSynchronization();
    }

    public override void End()
    {
        m_OnlineSynchronizationService = null;
    }

    public override bool IsSatisfied()
    {
        return m_OnlineSynchronizationService.IsSynchronized;
    }
}
