/*
 * Upgrades a save to version 5 by setting the GameActionID of each top-level EndTurn game action
 * event to int.MaxValue as text, "2147483647"; nested events are not visited.
 */
using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;

public class MigrateSaveTo_5 : MigrateSaveTo_Abstract
{
    public override void TryMigrateSave(ref LocalGameSave aSaveGame)
    {
        aSaveGame.SaveVersion = 5;

        List<IEvent> events = aSaveGame.GameStateBase.Events;
        for (int i = 0; i < events.Count; ++i)
        {
            GameActionEvent gameActionEvent = events[i] as GameActionEvent;
            if (gameActionEvent != null && gameActionEvent.ActionType == (int)EActionType.EndTurn)
            {
                gameActionEvent.GameActionID = int.MaxValue.ToString();
            }
        }
    } 
}
