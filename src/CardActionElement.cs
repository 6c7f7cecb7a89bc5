/*
 * Drives one row of the card actions popup for a blue card or corporation action. Initialize
 * fetches the player's blue card action and configures the action controller. It decides whether
 * the play button is live and works out the action's mega credit cost and which resources may
 * replace it. The first press on a cost that can be replaced opens the shared cost-decrease panel.
 * The next press closes it, reads the chosen steel, titanium and heat amounts and sends them with
 * the action to the local player, then hides the popup.
 */
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.ScreenModule;
using UnityEngine;
using UnityEngine.UI;

public class CardActionElement : BaseCardInfoElement {
	[SerializeField] private CardActionController m_ActionController;
	[SerializeField] private Button m_ActiveButton;
	[SerializeField] private Button m_DisabledButton;
	[SerializeField] private GameObject m_DisabledIndicator;

	private TM_PlayerBoardData m_PlayerBoardData;
	private BlueCardPlayerAction m_BlueCardPlayerAction;

	private CardCostDecreaseController m_DecreaseCostController;
	private Dictionary<EResourceType, int> m_ConvertibleResources;
	/// <summary>
	/// Stays -1 until InitializeConvertibleResources runs, which sets it to 0 when no mega credit
	/// spend action is found.
	/// </summary>
	private int m_MegaCreditCost = -1;

	protected override CardInfoTooltipPanel.ECardInfoTooltipMode GetCardInfoTooltipMode() {
		return CardInfoTooltipPanel.ECardInfoTooltipMode.Action;
	}

	protected override void OnSelectionChanged(bool aIsSelected)
	{
		base.OnSelectionChanged(aIsSelected);
		if (m_BlueCardPlayerAction != null)
		{
			// While the row is hovered, the HUD elements this card's actions affect are shown as
			// affected, and they are cleared again on exit.
			MonoSingleton<GameManager>.Instance.Game.HUD.ShowAffectedHUDElements(m_BlueCardPlayerAction.CardActions, aIsSelected);
		}
	}

	public override void Initialize(int aCardId, int aPlayerId, CardInfoTooltipPanel aTooltipPanel, CardCostDecreaseController aDecreaseCostController) {
		base.Initialize(aCardId, aPlayerId, aTooltipPanel, aDecreaseCostController);
		TM_Game game = MonoSingleton<GameManager>.Instance.Game;
		m_PlayerBoardData = game.GameData.GetPlayerBoardData(aPlayerId);

		m_BlueCardPlayerAction = m_PlayerBoardData.PlayerActionBank.GetBlueCardPlayerAction(aCardId);

		m_ActionController.ConfigureBlueCardActions(m_BlueCardPlayerAction.CardActions);

		var requestedPlayerId = game.GetRequestedPlayerToPlay().PlayerID;
		var localPlayer = game.GameInfo.GetPlayerWithLocalId(aPlayerId);
		var buttonEnabled = IsButtonEnabled(game.GetGameActionEventPlayer(), localPlayer, requestedPlayerId);
		m_ActiveButton.gameObject.SetActive(buttonEnabled);
		m_DisabledButton.gameObject.SetActive(!buttonEnabled);
		m_DisabledIndicator.gameObject.SetActive(!buttonEnabled);
		// Clears any earlier cost-decrease state and hides the controller, which the popup shares
		// among all rows.
		m_IsDecreasingCost = false;
		m_DecreaseCostController = aDecreaseCostController;
		m_DecreaseCostController.gameObject.SetActive(false);

		InitializeConvertibleResources();
	}

	public void OnActionButtonTriggered() {
		// Ignores presses unless the requested player is this row's player.
		if (MonoSingleton<GameManager>.Instance.Game.GetRequestedPlayerToPlay().PlayerID != this.PlayerId) {
			// NOT THE RIGHT TIME TO PLAY THIS CARD
			return;
		}

		// if the tutorial ask to force the player to play a certain card action we need to check if the card action id
		// correspond to the one we choose to play (don't take into account actions city placed as they don't has value for ForcedBluePlayerActionID)
		if (TM_TutorialManager.Instance.IsTutorialActive())
		{
			TM_TutorialStep tutorialStep = TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep;

			if (tutorialStep.ForcedBluePlayerActionID != -1 && tutorialStep.ForcedBluePlayerActionID != this.CardId)
			{
				// we want to play something that is not the card action forced by the tuto
				return;
			}
		}

		// A decrease step is needed only when some resource can stand in for mega credits and the
		// action actually costs mega credits.
		bool requireCostDecrease = m_ConvertibleResources.Count > 0 && m_MegaCreditCost > 0;
		if (requireCostDecrease) {
			// Toggle: the first press flips false to true, shows the panel and returns. The second
			// press flips back to false, hides the panel and falls through to play with the chosen
			// amounts.
			m_IsDecreasingCost = !m_IsDecreasingCost;
			m_DecreaseCostController.gameObject.SetActive(m_IsDecreasingCost);
			if (m_IsDecreasingCost) {
				m_DecreaseCostController.Initialize(m_MegaCreditCost, EResourceType.MegaCredit, m_ConvertibleResources, m_PlayerBoardData, OnDecreaseCostChanged);
				m_TooltipPanel.ShowPanel(false);
				return;
			}
		}

		TM_Player localPlayer = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(this.PlayerId);
		int steelCostIncrease = 0, titaniumCostIncrease = 0, heatCostIncrease = 0;
		if (requireCostDecrease) {
			// The panel is already hidden here, but the amounts chosen in it are still read from
			// the controller.
			steelCostIncrease = m_DecreaseCostController.GetResourceAmount(EResourceType.Steel);
			titaniumCostIncrease = m_DecreaseCostController.GetResourceAmount(EResourceType.Titanium);
			heatCostIncrease = m_DecreaseCostController.GetResourceAmount(EResourceType.Heat);
		}

		// The action and the three resource amounts are packed in this fixed order for the
		// player's action handler.
		object[] aList = new object[4] {
			m_BlueCardPlayerAction,
			steelCostIncrease,
			titaniumCostIncrease,
			heatCostIncrease
		};

		localPlayer.HandleSelectActionSelection(EActionType.BlueCard, aList);
		MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.CardActionsPopup).HideScreen();
	}

	/// <summary>
	/// Example: cost 10, 6 mega credits held. A discount of 4 gives 10 - 10 = 0, so the row is
	/// playable, while 3 gives 1 and disables it. The amount passed on is capped at the cost, so a
	/// discount of 12 gives a spend of -2 and passes 10.
	/// </summary>
	private void OnDecreaseCostChanged(int aDiscount) {
		if (m_MegaCreditCost > 0) {
			int currentMC = m_PlayerBoardData.ResourceBank[EResourceType.MegaCredit].Quantity;
			bool isPlayable = (m_MegaCreditCost - (currentMC + aDiscount)) <= 0;
			m_ActiveButton.gameObject.SetActive(isPlayable);
			m_DisabledButton.gameObject.SetActive(!isPlayable);
			int playerMcSpend = m_MegaCreditCost - aDiscount;
			m_ActionController.TryChangeResourceAmount(playerMcSpend < 0 ? m_MegaCreditCost : aDiscount);
		}
	}

	public void OnDisabledButtonTriggered() {

	}

	/// <summary>
	/// A click on any other row cancels this row's decrease state and resets its shown resource
	/// amount to 0.
	/// </summary>
	public void OnUIActionElementClicked(Object aClickedActionElement) {
		if (this == aClickedActionElement) {
			return;
		}

		m_IsDecreasingCost = false;
		m_ActionController.TryChangeResourceAmount(0);
	}

	private bool IsButtonEnabled(GameActionEventPlayer aGameActionEventPlayer, TM_Player aPlayer, int aRequestedPlayerID) {
		// Live only for the requested player, when no action event is playing, the action can be
		// played and the player has actions left.
		bool enable = aPlayer.LocalID == aRequestedPlayerID && !aGameActionEventPlayer.IsPlaying && m_BlueCardPlayerAction.CanPlayAction() && aPlayer.NbActionsLeft > 0;

		if (TM_TutorialManager.Instance.IsTutorialActive()) {
			TM_TutorialStep tutorialStep = TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep;

			// the force action id only work for action done on arrow card and not actions done on the city
			// cityplaced action HAS NO BEHAVIOR when playing out of order (share the same card id, thus I removed the possibility to rely on id)
			if (tutorialStep.ForcedBluePlayerActionID != -1 && tutorialStep.ForcedBluePlayerActionID != CardId) {
				// we want to play something that is not the card action forced by the tuto
				enable = false;
			}
		}

		return enable;
	}

	private void InitializeConvertibleResources() {
		m_ConvertibleResources = new Dictionary<EResourceType, int>(3);

		List<TM_CardAction> actions = null;

		// Positive ids are cards; zero or below reads the actions of the player's corporation.
		if (this.CardId > 0) {
			actions = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(this.CardId).Actions;
		}
		else {
			actions = MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(m_PlayerBoardData.Corporation).Actions;
		}

		m_MegaCreditCost = 0;

		// Only the first spend action costing mega credits sets the cost.
		for (int i = 0; i < actions.Count; i++) {
			SpendForResourceAction spendForResourceAction = actions[i] as SpendForResourceAction;
			if (spendForResourceAction != null && spendForResourceAction.CostResource == EResourceType.MegaCredit) {
				m_MegaCreditCost = spendForResourceAction.Value;
				break;
			}
		}

		TM_PlayerResourceDataBank playerResourceBank = m_PlayerBoardData.ResourceBank;

		// Heat qualifies through a passive value, and the two card ids below each add one more
		// resource.
		if (m_PlayerBoardData.PassiveValues.CanPayWithHeat) {
			CardCostDecreaseController.AddConvertibleResources(m_ConvertibleResources, EResourceType.Heat, playerResourceBank);
		}

		if (this.CardId == 12) {
			CardCostDecreaseController.AddConvertibleResources(m_ConvertibleResources, EResourceType.Titanium, playerResourceBank);
		}
		else if (this.CardId == 187) {
			CardCostDecreaseController.AddConvertibleResources(m_ConvertibleResources, EResourceType.Steel, playerResourceBank);
		}

		var extraResourcesAllowedToSpend = m_BlueCardPlayerAction.ExtraResourcesAllowedToSpend;

		// The collected resources are then adjusted by the extra resources this blue card action
		// allows.
		CardCostDecreaseController.UpdateConvertibleResources(m_ConvertibleResources, extraResourcesAllowedToSpend);
	}
}
