/*
 * Transition condition met once the online synchronization service reports the committed action as
 * synchronized. The service is cached in Begin and released in End, so IsSatisfied only works
 * between the two.
 */
using LorvaTor.StateMachine;
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "State Machine/TM_Conditions/OnlineSynchronisation/IsActionSynchronized")]
public class IsActionSynchronized : USerializableCondition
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
        return m_OnlineSynchronizationService.IsActionSynchronized;
    }
}
