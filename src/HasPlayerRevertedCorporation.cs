/*
 * Satisfied when the board of the player requested to play has no corporation. The board is looked
 * up once in Begin, so a player requested later is not seen until Begin runs again.
 */
using System;
using LorvaTor;

using StateMachine = LorvaTor.StateMachine;


public class HasPlayerRevertedCorporation : StateMachine.USerializableCondition
{
    private TM_PlayerBoardData m_CurrentPlayerBoardData;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        var requestedPlayerService = aServiceProvider.GetRequestedPlayerToPlay();
        m_CurrentPlayerBoardData = aServiceProvider.GetCurrentGame().GameData.GetPlayerBoardData(requestedPlayerService.PlayerID);
    }

    public override void End()
    {
        m_CurrentPlayerBoardData = null;
    }

    public override bool IsSatisfied()
    {
        return m_CurrentPlayerBoardData.Corporation == ECorporationType.None;
    }
}
