/*
 * Prelude-phase action input state. The default input is a NONE GameActionEvent, the player's
 * remaining action count is set, and then they are asked to pick a prelude action.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
[CreateAssetMenu( menuName = "State Machine/Prelude Phase/RequestPreludeActionEventState" )]
public class RequestPreludeActionEventState : RequestInputState<GameActionEvent>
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

        // The count here is worked out for the player, whose events fill the history, and the
        // choice is asked of the player.
        player.NbActionsLeft = GetRemainingActionsCount( player );
        player.SelectPreludeAction( proxyPlayer );
    }

    protected virtual int GetRemainingActionsCount ( TM_Player aPlayer )
    {
        // in solo mode : every generation, the player MUST play 2 cards
        if ( LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameInfo.IsSoloModeGame() )
            return 2;

        int generationLevel = CurrentGameData.GenerationLevel;
        List<IEvent> generationEventHistory = _EventHistory.GetGenerationEventHistory( generationLevel, TM_EventHistory.EStatus.None );
        // Outside solo mode, the count starts from the same per-turn maximum that the regular
        // action state uses.
        int remainingActionCount = LorvaTor.MonoSingleton<GameManager>.Instance.DataSet.MaxNbActionPerTurn;
        int currentPlayerID = aPlayer.LocalID;

        // Each trailing event of this player lowers the count by one, and the walk stops at zero.
        // With a maximum of 2 and a history ending [PlayerChange, own event, own event], two steps
        // bring it to 0 and it returns 0.
        for ( int i = generationEventHistory.Count - 1; i >= 0 && remainingActionCount > 0; remainingActionCount--, i-- )
        {
            IEvent gameEvent = generationEventHistory[ i ];
            // A player change or another player's event marks where the current turn began.
            if ( gameEvent is PlayerChange || gameEvent.PlayerLocalID != currentPlayerID )
                break;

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
