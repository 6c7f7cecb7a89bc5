/*
 * Fills a popup with one pooled info element per card chosen for a player. InitInfo reads the
 * player's local id and asks GetCardCollection for card ids. By default these are the player's
 * used cards, filtered by the abstract ShouldDisplayCardInCollection. Each element is initialized
 * with the card, player, shared tooltip panel and shared cost-decrease controller, and then the
 * empty-state text and the count are updated. On disable the matching toggle button in the player
 * tray loses its selected state.
 */
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.Pooling;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;

public abstract class BaseCardCollectionInfoPopup : BaseScreen {
	[SerializeField] protected BaseCardInfoElement CardInfoElementPrefab;
	[SerializeField] protected GameObject CardInfoContainer;
	[SerializeField] protected TextMeshProUGUI CardInfoQuantity;
	[SerializeField] protected CardInfoTooltipPanel TooltipPanel;
	[SerializeField] protected GameObject NothingAvailableText;

	[Header("Decrease Cost Panel")]
	[SerializeField] protected CardCostDecreaseController DecreaseCostController;

	public override void InitInfo(object aInitInfo) {
		base.InitInfo(aInitInfo);
		// The init info must be a boxed int holding the player's local id; any other type throws
		// an InvalidCastException.
		int playerLocalId = (int)aInitInfo;
		List<int> cardCollectionToDisplay = this.GetCardCollection(playerLocalId);

		for (int i = 0; i < cardCollectionToDisplay.Count; i++) {
			this.CardInfoElementPrefab.PoolInstantiate(this.CardInfoContainer.transform, false, (item) => {
				item.Initialize(cardCollectionToDisplay[i], playerLocalId, this.TooltipPanel, this.DecreaseCostController);
			});
		}

		if (this.NothingAvailableText != null)
		{
			// The optional empty-state text is visible only when the list has zero cards.
			this.NothingAvailableText.SetActive(cardCollectionToDisplay.Count == 0);
		}

		this.CardInfoQuantity.text = cardCollectionToDisplay.Count.ToString();
	}

	protected void OnDisable() {
		MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.DisableSelectedStateForTogglePopupButton(ScreenEnumValue);
	}

	// Returns the collection of cards to display.
	protected virtual List<int> GetCardCollection(int aPlayerLocalId) {
		// FindAll builds a new list, so filtering never changes the player's UsedCards.
		return MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerLocalId).UsedCards.FindAll(x => this.ShouldDisplayCardInCollection(x, aPlayerLocalId));
	}

	protected abstract bool ShouldDisplayCardInCollection(int aCardId, int aPlayerID);
}
