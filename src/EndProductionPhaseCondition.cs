/*
 * Satisfied when the inspector-assigned production phase's ready count reaches the game's player
 * count; with >= a count above the player count also passes. Game info is cached in Begin.
 */
using System;
using LorvaTor;

using UnityEngine;

using StateMachine = LorvaTor.StateMachine;


public class EndProductionPhaseCondition : StateMachine.USerializableCondition
{
    [SerializeField]
    private ProductionPhase m_ProductionPhase;

    private TM_GameInfo m_GameInfo;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        m_GameInfo = aServiceProvider.GetCurrentGame().GameInfo;
    }

    public override void End()
    {
        m_GameInfo = null;
    }

    public override bool IsSatisfied()
    {
        return m_ProductionPhase.PlayerReadyCount >= m_GameInfo.GetPlayerCount();
    }
}
