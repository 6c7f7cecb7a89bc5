/*
 * Logs a game action event and plays all of it through the game's action event player. Once
 * playback and the logger's OnActionDone step have both finished, it logs the phase and marks the
 * event handled.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using TorsaNix.Utils;
using LorvaTor.StateMachine;
using UnityEngine;

[CreateAssetMenu(menuName = "State Machine/State/HandleGameActionEventState")]
[Serializable]
public class HandleGameActionEventState : HandleEventState<GameActionEvent>
{
    public override void HandleEvent(GameActionEvent aEventToHandle)
    {
        _CurrentGame.PlayerLogger.LogPlayerAction(aEventToHandle);
        _CurrentGame.GetGameActionEventPlayer()
                    .PlayAll(aEventToHandle, () => OnActionEventEnded(aEventToHandle));
    }

    private void OnActionEventEnded(GameActionEvent aGameActionEvent)
    {
        // These callbacks reach the game through GameManager.Instance rather than through
        // _CurrentGame, which CleanData sets to null.
        AsmoLogger.Error(GameManager.Instance.Game == null, "HandleGameAction", "OnActionEventEnded : Game is null ref");

        GameManager.Instance.Game.PlayerLogger.OnActionDone(aGameActionEvent, () =>
        {
            AsmoLogger.Info(
                "StateMachine",
                $"{GameManager.Instance.Game.GameFlow.CurrentPhase} Phase" +
                $" has finished handling event of type: {(EActionType)aGameActionEvent.ActionType}");

            UpdateEventStatus();
        });
    }
}
