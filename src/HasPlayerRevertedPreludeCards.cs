/*
 * Satisfied when the requested player's hand holds no prelude cards. The player requested to play
 * is resolved to a board once in Begin and that board is kept until End; its hand count is read at
 * each check.
 */
using LorvaTor;

using StateMachine = LorvaTor.StateMachine;

using System;
using UnityEngine;


[Serializable]
[CreateAssetMenu(menuName = "State Machine/TM_Conditions/Prelude Phase/HasPlayerRevertedPreludeCards")]
public class HasPlayerRevertedPreludeCards : StateMachine.USerializableCondition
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
        return m_CurrentPlayerBoardData.HandPreludeCards.Count == 0;
    }
}
