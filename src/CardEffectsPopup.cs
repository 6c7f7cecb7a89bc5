using System.Collections.Generic;
using LorvaTor;
using LorvaTor.Pooling;

/// <summary>
/// Fills the effects popup. It adds one element for the corporation's passive effects when it has
/// any, then one per used blue card with passive effects, without calling base.InitInfo. The
/// empty-state text and the count both include corporation effects, but the count skips those
/// flagged IgnoreEffectInCount.
/// </summary>
public class CardEffectsPopup : BaseCardCollectionInfoPopup {
	public override void InitInfo(object aInitInfo) {
		int playerLocalID = (int)aInitInfo;
		TM_PlayerBoardData playerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(playerLocalID);
		TM_CorporationDataInfo corporationInfo = MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(playerBoardData.Corporation);

		//We separate the Corporation's passive effects from the other CardEffectElements
		//We use single Corporation's passive effect generation in order to have an exception if no Corporation's passives effect are added
		if (corporationInfo.Effects.Count > 0) {
			// The prefab must be a CardEffectElement; otherwise the as cast yields null and the
			// call throws.
			this.CardInfoElementPrefab.PoolInstantiate(this.CardInfoContainer.transform, false, (item) => {
				(item as CardEffectElement).ConfigureCorporationEffects(corporationInfo.CorporationType, corporationInfo.Effects);
			});
		}

		List<int> cardCollectionToDisplay = this.GetCardCollection(playerLocalID);

		for (int i = 0; i < cardCollectionToDisplay.Count; i++) {
			this.CardInfoElementPrefab.PoolInstantiate(this.CardInfoContainer.transform, false, (item) => {
				// Effect rows get no cost-decrease controller.
				item.Initialize(cardCollectionToDisplay[i], playerLocalID, this.TooltipPanel, null);
			});
		}

		if (this.NothingAvailableText != null)
		{
			// Example: two corporation effects, one flagged ignored, and three cards. The empty
			// text stays hidden (5 > 0), and the quantity below reads 3 + 1 = 4.
			this.NothingAvailableText.SetActive(corporationInfo.Effects.Count + cardCollectionToDisplay.Count == 0);
		}

		int cardEffecInfoCount = cardCollectionToDisplay.Count;
		for (int i = 0; i < corporationInfo.Effects.Count; i++)
		{
			if (!corporationInfo.Effects[i].IgnoreEffectInCount)
			{
				cardEffecInfoCount += 1;
			}
		}
		this.CardInfoQuantity.text = cardEffecInfoCount.ToString();
	}

	protected override bool ShouldDisplayCardInCollection(int aCardId, int aPlayerID) {
		TM_CardData card = MonoSingleton<GameManager>.Instance.DataSet.GetCardById(aCardId);
		// Only blue cards with at least one passive effect are listed.
		return card.Color == ECardColor.Blue && card.PassiveEffects.Count > 0;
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
