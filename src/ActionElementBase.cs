/*
 * Abstract UI row for one purchasable action that shows a use button or an unavailable button,
 * cost texts, and a tooltip with a highlight on hover. Subclasses supply the action type, element
 * id, cost and their own availability check, and UpdateElement redraws the buttons and costs from
 * them. Pressing use either submits the action through the current player or, when heat can pay,
 * toggles a cost-decrease mode that drives the shared CardCostDecreaseController and redraws
 * through OnHeatAmountChanged. InitializeElement must supply that controller and the tooltip panel
 * before any update or press.
 */
using System;
using System.Collections.Generic;
using Eppy;
using LorvaTor;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public abstract class ActionElementBase
	: MonoBehaviour
		, IPointerEnterHandler
		, IPointerExitHandler
{
	[Header("Background Bar")]
	[SerializeField]
	private Image BackgroundBar;

	[Header("Use Button")]
	[SerializeField]
	protected Button UseButton;
	[SerializeField]
	private TextMeshProUGUI UseText;
	[SerializeField]
	private TextMeshProUGUI BaseCostText;
	[SerializeField]
	private Image ReducedCostImage;
	[SerializeField]
	private TextMeshProUGUI CostText;
	[SerializeField]
	private Image CostBackgroundImage;

	[Header("Unavailable Button")]
	[SerializeField]
	protected Button UnavailableButton;
	[SerializeField]
	private TextMeshProUGUI UnavailableCostText;

	[Header("Tooltip")]
	[SerializeField]
	public TooltipPanel TooltipPanel;
	[SerializeField]
	private GameObject SelectionHighlight;

	[Header("Color Definitions")]
	[SerializeField]
	private Color BackgroundBarColor;
	[SerializeField]
	private Color BackgroundBarColorShowingTooltip;
	[SerializeField]
	private Color UseTextColor;
	[SerializeField]
	private Color UseTextColorDisabled;

	protected CardCostDecreaseController m_DecreaseCostController;
	/// <summary>
	/// True while the shared decrease controller is set up for this element; IsEnabled then checks
	/// money against the controller's current cost instead of the full cost.
	/// </summary>
	private bool m_IsDecreasingCost;
	private bool m_IsSelected;

	protected abstract EActionType GetActionType();
	protected abstract int GetElementType();
	protected abstract bool IsEnabledSpecific();
	protected abstract int GetCost();
	/// <summary>
	/// -1 means there is no base cost, which keeps the reduced-cost image hidden.
	/// </summary>
	protected virtual int GetBaseCost()
	{
		return -1;
	}

	public virtual void InitializeElement(
		CardCostDecreaseController cardCostDecreaseController,
		TooltipPanel tooltipPanel)
	{
		m_DecreaseCostController = cardCostDecreaseController;
		TooltipPanel = tooltipPanel;
	}

	protected virtual void OnSelectionChanged(bool aIsSelelected)
	{
	}

	protected virtual Color GetBackgroundBarColor()
	{
		return BackgroundBarColor;
	}

	/// <summary>
	/// Lets subclasses undo hover side effects when the row is disabled while hovered; m_IsSelected
	/// itself is left unchanged.
	/// </summary>
	void OnDisable()
	{
		if (m_IsSelected)
			OnSelectionChanged(false);
	}

	public virtual void UpdateElement()
	{
		UpdateButton();
		UpdateCostTexts(GetCost(), GetBaseCost());
	}

	private void UpdateButton()
	{
		bool isEnabled = IsEnabled();

		UseButton.gameObject.SetActive(isEnabled);
		if (UnavailableButton != null)
			UnavailableButton.gameObject.SetActive(!isEnabled);

		UseText.color = isEnabled ? UseTextColor : UseTextColorDisabled;
	}

	/// <summary>
	/// The reduced-cost image appears only when a real base cost differs from the cost: cost 12
	/// with base 15 shows it, while cost 12 with base -1 or base 12 hides it.
	/// </summary>
	private void UpdateCostTexts(int aCost, int aBaseCost = -1)
	{
		string cost = aCost.ToString();
		CostText.text = cost;
		if (BaseCostText != null)
			BaseCostText.text = aBaseCost.ToString();
		if (UnavailableCostText != null)
			UnavailableCostText.text = cost;

		if (ReducedCostImage != null)
			ReducedCostImage.gameObject.SetActive(aCost != aBaseCost && aBaseCost != -1);
	}

	private void UpdateTooltipAndSelection()
	{
		SelectionHighlight.SetActive(m_IsSelected);
		TooltipPanel.ShowPanel(m_IsSelected);

		if (m_IsSelected)
		{
			TooltipPanel.SetTooltipInfo(GetActionType(), GetElementType());
		}
	}

	private void UpdateBackgroundBar()
	{
		BackgroundBar.color = m_IsSelected ? BackgroundBarColorShowingTooltip : BackgroundBarColor;
	}

	protected virtual bool IsEnabled()
	{
		TM_Game game = GameManager.Instance.Game;
		int playerId = game.GetRequestedPlayerToPlay().PlayerID;
		TM_Player p = game.GameInfo.GetPlayerWithLocalId(playerId);
		// Refuses when the requested player is missing, is an opponent, has no actions left, or
		// game action events are still playing.
		if (p == null || p.IsOpponent() || p.NbActionsLeft <= 0 || game.GetGameActionEventPlayer().IsPlaying)
			return false;

		if (game.GameFlow.CurrentPhase != EStateMachine.Action)
			return false;

		TM_PlayerBoardData playerBoardData = game.GameData.GetPlayerBoardData(playerId);
		int cost = GetCost();
		// In decrease mode the controller's CurrentCost, already lowered by the chosen heat, is
		// compared directly with the MegaCredit stock.
		if (m_IsDecreasingCost)
		{
			if (playerBoardData.ResourceBank[EResourceType.MegaCredit].Quantity < m_DecreaseCostController.CurrentCost)
				return false;
		}
		else if (!playerBoardData.CanPayCost(cost, EResourceType.MegaCredit))
		{
			return false;
		}

		return IsEnabledSpecific();
	}

	public virtual void OnUseButtonPressed()
	{
		ActionPopup popup = ScreenManager.Instance.GetScreen(EScreen.ActionPopup) as ActionPopup;
		TM_Game game = GameManager.Instance.Game;
		TM_PlayerBoardData playerBoardData = game.GameData.GetPlayerBoardData(game.GameInfo.CurrentPlayerLocalId);
		int originalCost = GetCost();
		// Heat payment applies only when the action costs something, the player may pay with heat
		// and holds heat; otherwise the mode stays off and the press submits at once.
		if (originalCost > 0 && playerBoardData.PassiveValues.CanPayWithHeat && playerBoardData.ResourceBank[EResourceType.Heat].Quantity > 0)
		{
			// Each press flips the mode: the first press opens heat selection and the next press
			// submits with the chosen heat.
			m_IsDecreasingCost = !m_IsDecreasingCost;
		}

		if (!m_IsDecreasingCost)
		{
			popup.HideScreen();
			int amount = 0;
			// The heat amount is read only while the controller is enabled; otherwise the
			// submitted heat is 0.
			if (m_DecreaseCostController.enabled)
				amount = m_DecreaseCostController.GetResourceAmount(EResourceType.Heat);
			game.GameInfo.CurrentPlayer.HandleSelectActionSelection(GetActionType(), new object[] { GetElementType(), amount });
		}
		else
		{
			m_DecreaseCostController.Enable(true);
			Dictionary<EResourceType, int> availableDecreasingResources = new Dictionary<EResourceType, int>
			{
				{ EResourceType.Heat, playerBoardData.ResourceBank[EResourceType.Heat].Quantity },
			};
			// Only heat is offered for lowering the cost, capped at the player's current heat
			// quantity; OnHeatAmountChanged runs on each adjustment.
			m_DecreaseCostController.Initialize(originalCost, EResourceType.MegaCredit,
				availableDecreasingResources, playerBoardData, OnHeatAmountChanged);
			TooltipPanel.ShowPanel(false);
		}
	}

	protected void OnHeatAmountChanged(int aDiscount)
	{
		UpdateButton();
		// Passing the current cost as both values hides the reduced-cost image while heat is being
		// chosen.
		UpdateCostTexts(m_DecreaseCostController.CurrentCost, m_DecreaseCostController.CurrentCost);
	}

	public void OnPointerEnter(PointerEventData aEventData)
	{
		m_IsSelected = true;
		UpdateTooltipAndSelection();
		UpdateBackgroundBar();

		OnSelectionChanged(m_IsSelected);
	}

	public void OnPointerExit(PointerEventData aEventData)
	{
		m_IsSelected = false;
		UpdateTooltipAndSelection();
		UpdateBackgroundBar();

		OnSelectionChanged(m_IsSelected);
	}

	/// <summary>
	/// Clicking another element cancels this row's heat-selection mode and redraws it; a click on
	/// this row itself is ignored.
	/// </summary>
	public void OnUIActionElementClicked(UnityEngine.Object aClickedActionElement)
	{
		if (this == aClickedActionElement)
			return;

		m_IsDecreasingCost = false;

		UpdateElement();
	}
}
