/*
 * Lets the player lower a MegaCredit cost by spending Heat, and keeps the pending action's spend
 * list in step with the chosen discount. InitInfo records the full cost in MegaCredits and zero
 * Heat. The cost controller then reports each discount to UpdateElement. Hiding the screen calls
 * the completion callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LorvaTor;
using TMPro;
using LorvaTor.ScreenModule;
using RentaBex.WelviNor.Game.Domain.GameState.Events;

public class HeatPaymentScreen : BaseScreen {
	private int BaseCost;
	private GameActionEvent actionEvent;
	private Action OnHeatPayed;

	/* UI Components */
	[SerializeField] protected TextMeshProUGUI MCCostText = null;

	/* Controllers components */
	[Header("Decrease Cost Controller")]
	[SerializeField] protected CardCostDecreaseController m_DecreaseCostController = null;

	public override void InitInfo(object aInitInfo = null) {
		base.InitInfo(aInitInfo);
		// Expects an object array holding the base cost (int), the action event and the completion
		// Action, in that order.
		object[] parameters = aInitInfo as object[];
		BaseCost = (int)parameters[0];
		actionEvent = (GameActionEvent)parameters[1];
		OnHeatPayed = parameters[2] as Action;
		TM_PlayerBoardData playerData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId);
		Dictionary<EResourceType, int> resources = new Dictionary<EResourceType, int> { { EResourceType.Heat, playerData.ResourceBank[EResourceType.Heat].Quantity } };
		m_DecreaseCostController.Initialize(BaseCost, EResourceType.MegaCredit, resources, playerData, UpdateElement);
		m_DecreaseCostController.Enable(true);
		MCCostText.text = BaseCost.ToString();
		ResourceHelper.AddOrUpdate(actionEvent.ResourcesToSpend, EResourceType.MegaCredit, false, BaseCost);
		ResourceHelper.AddOrUpdate(actionEvent.ResourcesToSpend, EResourceType.Heat, false, 0);
	}

	public void UpdateElement(int discount) {
		// One Heat replaces one MegaCredit: a base cost of 10 with a discount of 3 records 7
		// MegaCredits and 3 Heat.
		MCCostText.text = (BaseCost - discount).ToString();
		ResourceHelper.AddOrUpdate(actionEvent.ResourcesToSpend, EResourceType.MegaCredit, false, BaseCost - discount);
		ResourceHelper.AddOrUpdate(actionEvent.ResourcesToSpend, EResourceType.Heat, false, discount);
	}

	public override void HideScreen() {
		// The callback runs only after the base hide has finished.
		base.HideScreen();
		if(OnHeatPayed != null) OnHeatPayed();
	}
}
