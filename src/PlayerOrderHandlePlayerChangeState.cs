/*
 * Handles a player change at a new generation. The player tabs play a reorder animation, and then
 * control passes to the next player. When the device was passed to a human and no game is
 * reloading, a popup naming the next player's color waits for OK before the change. The override
 * of ChangePlayerToNextPlayer also advances the generation order after the base change.
 */
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using UnityEngine;

using TMPlayerBoardDataList = System.Collections.Generic.List<TM_PlayerBoardData>;

public class PlayerOrderHandlePlayerChangeState : HandlePlayerChangeState
{
    public override void HandleEvent(PlayerChange aEventToHandle)
    {
        HUD_PlayerTabs hud_PlayerTabs = this._CurrentGame.HUD.PlayerTabs;

        // A reloading game skips the popup, so no input is needed to continue.
        if (_GameInfo.WasDevicePassedToHuman(aEventToHandle.PlayerLocalID)
            && false == _CurrentGame.GameFlow.IsReloadingGame)
        {
            GenericPopupInfo popupInfo = new GenericPopupInfo
            {
                OkButtonCallback = () => ChangePlayerToNextPlayer(aEventToHandle.PlayerLocalID)
            };

            TM_PlayerBoardData playerBoardData = this._GameData.GetPlayerBoardData(aEventToHandle.PlayerLocalID);
            // The popup names the next player by their color's localized name.
            string nextPlayerColorName = GameManager.Instance.DataSet.ColorBank.GetPlayerColorDefinition(playerBoardData.PlayerColor).GetLocalizedName(true);

            hud_PlayerTabs.TriggerReorderAnimation(
                () =>
                GenericPopup.Show(EGenericPopupPreset.YesOnly,
                    LocalizationInterface.GetLocalizedText("GameMessage/NewGenerationTitle"),
                    string.Format(LocalizationInterface.GetLocalizedText("GameMessage/PassDevice"), nextPlayerColorName),
                    popupInfo
                )
            );
        }
        else
        {
            hud_PlayerTabs.TriggerReorderAnimation(
                () => ChangePlayerToNextPlayer(aEventToHandle.PlayerLocalID)
            );
        }
    }

    protected override void ChangePlayerToNextPlayer(int aNextPlayerLocalID)
    {
        base.ChangePlayerToNextPlayer(aNextPlayerLocalID);
        // This runs after the base change, so every player change made through this state also
        // advances the generation order.
        this._GameInfo.ChangeGenerationOrder();
    }
}
