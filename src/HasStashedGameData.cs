/*
 * Satisfied while the stash game data service holds a current stash. The service comes from the
 * provider in Begin and is dropped in End, so IsSatisfied only works between them.
 */
using System;
using LorvaTor;

using UnityEngine;

using StateMachine = LorvaTor.StateMachine;


[Serializable]
[CreateAssetMenu(menuName = "State Machine/Condition/HasStashedGameData")]
public class HasStashedGameData : StateMachine.USerializableCondition
{
    private StashGameDataService m_StashGameDataService;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        m_StashGameDataService = aServiceProvider.GetStashGameDataService();
    }

    public override void End()
    {
        m_StashGameDataService = null;
    }

    public override bool IsSatisfied()
    {
        return m_StashGameDataService.CurrentStash != null;
    }
}
