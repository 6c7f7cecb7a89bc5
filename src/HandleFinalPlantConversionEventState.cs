/*
 * Handles the end-of-game plant conversion event. When the event lists greenery positions and the
 * first one is still open to the player, it builds the matching action and replays it with the
 * game flow in replay mode, then marks the event handled once playback ends; otherwise it marks
 * the event handled at once.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using TorsaNix.Utils;
using UnityEngine;

[Serializable]
public class HandleFinalPlantConversionEventState : HandleEventState<FinalPlantConversionEvent>
{
    public override void HandleEvent(FinalPlantConversionEvent aEventToHandle)
    {
        TM_Player player = _GameInfo.GetPlayerWithLocalId(aEventToHandle.PlayerLocalID);

        if (DoReplay(aEventToHandle))
        {
            GameActionEvent lastPlantConversionAction = player.CreateLastPlantConversionAction(aEventToHandle.GreeneryTilePositions);

            _CurrentGame.GameFlow.IsReplay = true;

            _CurrentGame.GetGameActionEventPlayer()
                        .PlayAll(lastPlantConversionAction, 
                                 () => 
                                        {
                                            _CurrentGame.GameFlow.IsReplay = false;
                                            UpdateEventStatus();
                                        });
        }
        else
        {
            UpdateEventStatus();
        }
    }

    /// <summary>
    /// Replays only when at least one position is given and the first one is available for the
    /// player; the positions after it are not checked.
    /// </summary>
    private bool DoReplay(FinalPlantConversionEvent aEventToHandle)
    {
        if (aEventToHandle.GreeneryTilePositions.Count == 0)
        {
            return false;
        }

        int greeneryTilePosition = aEventToHandle.GreeneryTilePositions[0];
        return _GameData.BoardData.GetGridElementByID(greeneryTilePosition).IsAvailableForPlayer(aEventToHandle.PlayerLocalID);
    }
}
