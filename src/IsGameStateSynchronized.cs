/*
 * Condition met once the online synchronization service flags the game state as synchronized,
 * which CommitActionToServer does on the first client data request. The service is held only
 * between Begin and End.
 */
using LorvaTor.StateMachine;
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "State Machine/TM_Conditions/OnlineSynchronisation/IsGameStateSynchronized")]
public class IsGameStateSynchronized : USerializableCondition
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
        return m_OnlineSynchronizationService.IsGameStateSynchronized;
    }
}
