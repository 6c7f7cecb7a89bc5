/*
 * Action-phase input state. It sets how many actions the current player has left this turn, then
 * asks them to pick an action, with a NONE action as the default input. The count comes from
 * walking this generation's event history backward, starting from MaxNbActionPerTurn.
 */
using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using UnityEngine;

[ System.Serializable ]
public class RequestGameActionEventState : RequestInputState<GameActionEvent>
{
    public override GameActionEvent GetDefaultInput ( int aPlayerID, int aProxyPlayerID )
    {
        return new GameActionEvent( aPlayerID, aProxyPlayerID, (int) TM_EGameAction.NONE );
    }

    public override void RequestInput ()
    {
        IEvent currentEvent = _EventProvider.CurrentEvent;
        TM_Player player = CurrentGameInfo.GetPlayerWithLocalId( currentEvent.PlayerLocalID );
        TM_Player proxyPlayer = CurrentGameInfo.GetPlayerWithLocalId( currentEvent.ProxyPlayerLocalID );

        player.NbActionsLeft = GetRemainingActionsCount( player );
        player.SelectAction( proxyPlayer );
    }

    protected virtual int GetRemainingActionsCount ( TM_Player aPlayer )
    {
        int generationLevel = CurrentGameData.GenerationLevel;
      
        // Reads every event of the current generation regardless of status, so the most recent
        // turn sits at the end of the list.
        List<IEvent> generationEventHistory = _EventHistory.GetGenerationEventHistory( generationLevel, TM_EventHistory.EStatus.None );
        int remainingActionCount = LorvaTor.MonoSingleton<GameManager>.Instance.DataSet.MaxNbActionPerTurn;
        int currentPlayerID = aPlayer.LocalID;

        // Each of the player's own trailing events uses up one action, and the walk stops at zero.
        // For example, with a maximum of 2 and a history ending [PlayerChange, own action], the
        // first step lowers the count to 1. The next step meets the PlayerChange and breaks, so 1
        // action is left.
        for ( int i = generationEventHistory.Count - 1; i >= 0 && remainingActionCount > 0; remainingActionCount--, i-- )
        {
            IEvent gameEvent = generationEventHistory[ i ];

            //if we find a player change, the currentPlayer did not played this turn yet, so we break.
            if ( gameEvent is PlayerChange || gameEvent.PlayerLocalID != currentPlayerID )
                break;

            // A PASS among the player's events in the current turn leaves no actions, whatever the
            // count reached.
            if ( gameEvent is GameActionEvent gae )
            {
                //if we have pass the turn already : no more action.
                if ( gae.ActionType == (int)TM_EGameAction.PASS )
                    return 0;
            }
        }

        return remainingActionCount;
    }
}
