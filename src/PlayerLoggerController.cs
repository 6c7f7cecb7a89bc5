/*
 * Records player actions: every action goes to the logger menu, and only some also raise an
 * on-screen log entry and are kept in PlayerActions.
 */
using System;
using System.Collections.Generic;

using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;

using TorsaNix.Utils;
using LorvaTor;

public class PlayerLoggerController
{
    public List<GameActionEvent> PlayerActions = new List<GameActionEvent>();

    public void LogPlayerAction(GameActionEvent aActionToLog)
    {
        MonoSingleton<GameManager>.Instance.Game.HUD.GameOptions.PlayerLoggerMenu.LogGameActionEvent(aActionToLog);

        // The popup is skipped for card plays and during a reload. Online, the local player's own
        // actions are skipped; offline, handled actions of human agents are skipped outside
        // replays. Example: online, an opponent's action still shows and is stored.
        if (aActionToLog.ActionType == (int)EActionType.PlayCard || MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame)
        {
            return;
        }
        else if (MonoSingleton<GameManager>.Instance.Game.GameInfo.IsOnline)
        {
            if (MonoSingleton<GameManager>.Instance.Game.GameInfo.GetMyPlayerLocalId() == aActionToLog.PlayerLocalID)
            {
                return;
            }
        }
        else if (aActionToLog.ActionHasBeenHandled && MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(aActionToLog.PlayerLocalID).Agent is TM_HumanAgent && !MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReplay)
        {
            return;
        }

        PlayerActions.Add(aActionToLog);
        MonoSingleton<GameManager>.Instance.Game.HUD.PlayerLogDescription.ShowPlayerLog(aActionToLog);
    }

    public void OnActionDone(GameActionEvent aActionToLog, Action aCallback)
    {
        MonoSingleton<GameManager>.Instance.Game.HUD.PlayerLogDescription.HidePlayerLog(aActionToLog, aCallback);
    }
}
