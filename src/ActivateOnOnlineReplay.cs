using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using UnityEngine;

/// <summary>
/// Activate a game object after the end of an online replay.
/// </summary>
public class ActivateOnOnlineReplay : ActivateOnReplay
{
    #region Protected_Methods

    /// <summary>
    /// Called when the game replay status changed.
    /// </summary>
    /// <param name="aSender">Sender.</param>
    /// <param name="aArgs">Status changed arguments.</param>
    protected override void OnReplayStatusChanged(object aSender, GameReplayStatusChangedArgs aArgs)
    {
        // Skips activation when the next queued event belongs to the local player, so the object
        // appears only when another player is next.
        TM_Game game = GameManager.Instance.Game;
        TM_GameInfo game_info = game.GameInfo;
        int local_player_id = game_info.GetMyPlayerLocalId();

        IEvent next_event = game_info.GameState.GetNextEvent();
        if (next_event is PlayerChange)
        {
            // The last player to play was the local one: nothing to show.
            if (((PlayerChange)next_event).LastPlayingPlayerLocalID == local_player_id)
                return;
            else if(game_info.UsePreludePhase
                && game.GameData.GenerationLevel == 1
                && game.GameFlow.CurrentPhase == EStateMachine.Action
                && game_info.GameState.GetWaitingEventCount() == 1)
            {
                // This is a first card played by the current player, which is already sent to the state machine.
                return;
            }
        }
        else if (next_event != null
         && next_event.PlayerLocalID == local_player_id)
        {
            return;
        }

        // All other cases fall back to the base phase and replay checks.
        base.OnReplayStatusChanged(aSender, aArgs);
    }

    #endregion
}
