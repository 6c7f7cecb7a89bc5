/*
 * Applies a received color order to the player boards. For each board index, the entry at that
 * index in ColorOrder is cast to EPlayerColor and set on the player whose local ID is that index
 * plus one. Each assignment is added to a log message, and the event status is updated after the
 * loop.
 */
using System.Collections.Generic;
using TorsaNix.Utils;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor.StateMachine;
using UnityEngine;

using TMPlayerBoardDataList = System.Collections.Generic.List<TM_PlayerBoardData>;

[CreateAssetMenu(fileName = "HandlePlayerColorOrderEvent", menuName = "State Machine/State/HandlePlayerColorOrderEvent")]
public class HandlePlayerColorOrderEventState : HandleEventState<PlayerColorOrderEvent>
{
    public override void HandleEvent(PlayerColorOrderEvent aEventToHandle)
    {
        string debugPlayerColorString = "Colors assigned to players:";
        for (int playerIndex = 0; playerIndex < this._GameData.PlayerBoardData.Count; playerIndex++)
        {
            // Local IDs start at 1 while ColorOrder starts at 0, so with 3 boards entries 0, 1 and
            // 2 go to players 1, 2 and 3. ColorOrder needs at least as many entries as there are
            // boards.
            this._GameData.GetPlayerBoardData(playerIndex + 1).SetPlayerColor((EPlayerColor)aEventToHandle.ColorOrder[playerIndex]);

            // Ajout au debugPlayerColorString
            debugPlayerColorString += string.Format("\n- Player {0} assigned color: {1}", 
                (playerIndex + 1), 
                (EPlayerColor)aEventToHandle.ColorOrder[playerIndex]
            );
        }

        AsmoLogger.Info("HandlePlayerColorOrderEventState", debugPlayerColorString);

        UpdateEventStatus();
    }
}
