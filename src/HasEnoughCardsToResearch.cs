/*
 * Satisfied when the game's remaining action cards cover one full research draw for every player.
 * Example: CardCountToDraw 4 with 3 players needs at least 12 cards; with 0 players it needs 0.
 */
using System;
using UnityEngine;
using LorvaTor;

using StateMachine = LorvaTor.StateMachine;


public class HasEnoughCardsToResearch : StateMachine.USerializableCondition
{
    [Tooltip ("The research phase's initialization state to check")]
    [SerializeField]
    private InitAvailableCardsState m_InitAvailableCardsState;

    private TM_GameData m_GameData;
    private int m_PlayerCount;


    public override void Begin(IServiceProvider aServiceProvider)
    {
        var game = aServiceProvider.GetCurrentGame();
        m_GameData = game.GameData;
        m_PlayerCount = game.GameInfo.GetPlayerCount();
    }

    public override void End()
    {
        m_GameData = null;
        m_PlayerCount = 0;
    }

    public override bool IsSatisfied()
    {
        return m_GameData.CountRemaningActionCard() >= m_InitAvailableCardsState.CardCountToDraw * m_PlayerCount;
    }
}
