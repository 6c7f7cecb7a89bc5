/*
 * Lists every blue card action of a player. It overrides GetCardCollection to take the card ids
 * straight from the action bank, so the base filter path is not used for building the list.
 * Closing and back both hide the popup through the HUD screen manager, and back reports the press
 * as handled.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaTor;

public class CardActionsPopup : BaseCardCollectionInfoPopup {
	protected override bool ShouldDisplayCardInCollection(int aCardId, int aPlayerID) {
		CardPlayerAction action = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerID).PlayerActionBank.GetCardPlayerAction(aCardId);
		return action != null && action.CanPlayAction();
	}


	protected override List<int> GetCardCollection(int aPlayerLocalId) {
		return (from c in MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerLocalId).PlayerActionBank.GetAllBlueCardPlayerAction()
			select c.CardID).Cast<int>().ToList();
	}

	public void OnCloseButtonClick() {
		this.HideScreen();
	}

	public override bool OnBackButtonClick() {
		HideScreen();
		return true;
	}

	public override void HideScreen() {
		MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HideScreen(this);
	}
}
