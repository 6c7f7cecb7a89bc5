/*
 * Runs the card selection screen for buying, selecting, drafting, viewing and prelude choices,
 * with the agent's SelectedCardIDs as the shared selection state. InitInfo stores the request,
 * subscribes to the agent's selection-change event and the game's leave event, then
 * ConfigureVisuals sets texts and panels per state and lays the cards out in paged grids. Each
 * card click goes through ToggleSelectedCard to the agent, whose change event calls
 * OnSelectedCardsChanged to refresh buttons, costs and highlights. Confirming invokes the stored
 * callback and hides the screen, and OnDestroy removes both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using TorsaNix.Utils;
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.Pooling;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CardSelectionScreen : BaseScreen
{
	/// <summary>
	/// Payload InitInfo casts its argument to; SelectedDraftCards is read only in the
	/// DraftSelection state, and AvailableCards may be replaced by a tutorial step's list.
	/// </summary>
	public class InitializationData
	{
		public List<int> AvailableCards;
		public ESelectCardsState State;
		public Action OnCardsSelectedCallback;
		public List<int> SelectedDraftCards;
		public TM_PlayerBoardData PlayerBoardData;
		public TM_HumanAgent Agent;
		public int CardPurchaseCost;
	}

	/// <summary>
	/// HUD elements kept above the black overlay that ConfigureVisuals turns on, so tabs, tray and
	/// global parameters stay usable behind the cards.
	/// </summary>
	private readonly List<EHudScreenElements> m_HudElementsAboveOverlay = new List<EHudScreenElements>
	{
		EHudScreenElements.PlayerTabs,
		EHudScreenElements.PlayerTray,
		EHudScreenElements.GlobalParameters,
		EHudScreenElements.CheckGameStateToggle
	};

	/// <summary>
	/// Number of card previews per grid; InstantiateCards starts a new grid each time the card
	/// index is a multiple of this value.
	/// </summary>
	[SerializeField]
	private int NumCardsPerPage = 5;

	[Header("Title")]
	[SerializeField]
	private TextMeshProUGUI TitleText;

	[SerializeField]
	private TextMeshProUGUI SubtitleText;

	[SerializeField]
	private GameObject SubtitleObj;

	[Header("Cost Panel")]
	[SerializeField]
	private GameObject CostPanel;

	[SerializeField]
	private TextMeshProUGUI CostEachText;

	[SerializeField]
	private GameObject CostEachPanel;
	[Tooltip("The UI controller for resource conversion.")]
	[SerializeField]
	private CardCostDecreaseController m_ResourceConversionUIController;

	[Header("Card Setup")]
	[SerializeField]
	private GameObject ScrollContainer;

	[SerializeField]
	private GameObject CardPreviewPrefab;

	[SerializeField]
	private GameObject CardSelectionGridPrefab;

	[Header("Buy Button Section")]
	[SerializeField]
	private Button DoneButton;

	[SerializeField]
	private TextMeshProUGUI DoneText;

	[SerializeField]
	private GameObject PanelTotalCost;

	[SerializeField]
	private TextMeshProUGUI TotalCostText;

	[Header("Back Selection")]
	[SerializeField]
	private GameObject BackToSelectionButton;

	[SerializeField]
	private TextMeshProUGUI BackToSelectionText;

	[Header("Scroller")]
	public ScrollRect ScrollRect;

	private ESelectCardsState m_SelectCardsState;

	/// <summary>
	/// Mode handed to every CardPreview when it is initialized; set by ConfigureVisuals before the
	/// cards are built.
	/// </summary>
	private ECardState m_CardState;

	private bool m_IsPlayerSetup;

	/// <summary>
	/// True when the agent's SelectedCorporationID is 0; combined with m_IsPlayerSetup it forces
	/// every card to be received without choice or cost.
	/// </summary>
	private bool m_IsBeginnerCorporation;

	private TM_PlayerBoardData m_PlayerBoardData;

	private TM_HumanAgent m_RequestedAgent;

	private int m_CardPurchaseCost;

	private List<CardPreview> m_AllCardPreviews;

	private int m_NumCardsToSelect;

	private List<int> m_AvailableCards;
	/// <summary>
	/// Stays null outside DraftSelection, which makes InstantiateCards show the available cards
	/// alone.
	/// </summary>
	private List<int> m_DraftSelectedCards;
	/// <summary>
	/// Set by ForceAvailableCards when it receives a non-empty selection, so cards that are neither
	/// forced-selected nor draft-kept are shown non-interactable.
	/// </summary>
	private bool m_DisableUnselectedCards;

	private Action m_OnCardsSelectedConfirmed;

	/// <summary>
	/// Price before any conversion: for example a cost of 3 with 4 selected cards gives 12, and
	/// Math.Max keeps a negative product at 0.
	/// </summary>
	public int BaseCost => Math.Max(0, m_CardPurchaseCost * m_RequestedAgent.SelectedCardIDs.Count);

	/// <summary>
	/// The conversion controller's discounted cost is used only while the controller component is
	/// enabled, which InitializeResourceConversionUIController sets when heat can pay.
	/// </summary>
	public int FinalCost => m_ResourceConversionUIController.enabled ? m_ResourceConversionUIController.CurrentCost : BaseCost;

	/// <summary>
	/// Unsubscribes what InitInfo subscribed; when the agent or game is already gone, an error
	/// names which reference was null instead of throwing.
	/// </summary>
	private void OnDestroy()
	{
		if (this.m_RequestedAgent?.OnSelectedCardsChanged != null)
		{
			this.m_RequestedAgent.OnSelectedCardsChanged -= new Action(this.OnSelectedCardsChanged);
		}
		else
		{
			var reason = (this.m_RequestedAgent == null)
				? "m_RequestedAgent"
				: (this.m_RequestedAgent.OnSelectedCardsChanged == null)
					? " OnSelectedCardsChanged Callback from m_RequestedAgent"
					: "?";

			AsmoLogger.Error(nameof(CardSelectionScreen), $"OnDestroy : {reason} is null ref");
		}
		if (MonoSingleton<GameManager>.Instance.Game?.OnBeforeGameLeft != null)
		{
			MonoSingleton<GameManager>.Instance.Game.OnBeforeGameLeft -= new Action(this.CancelCardSelection);
		}
		else
		{
			var reason = (MonoSingleton<GameManager>.Instance.Game == null)
				? "Game instance"
				: (MonoSingleton<GameManager>.Instance.Game.OnBeforeGameLeft == null)
					? " OnBeforeGameLeft Callback from game instance"
					: "?";

			AsmoLogger.Error(nameof(CardSelectionScreen), $"OnDestroy : {reason} is null ref");
		}
		base.OnDestroy();
	}

	public override void InitInfo(object aInitInfo)
	{
		base.InitInfo(aInitInfo);
		InitializationData initializationData = (InitializationData)aInitInfo;
		m_PlayerBoardData = initializationData.PlayerBoardData;
		m_RequestedAgent = initializationData.Agent;
		// Subscribing here means every change to the agent's selection, including those made by
		// this screen, comes back through OnSelectedCardsChanged.
		m_RequestedAgent.OnSelectedCardsChanged += OnSelectedCardsChanged;
		// Leaving the game triggers CancelCardSelection, which completes and confirms the
		// selection so the pending request does not block the exit.
		MonoSingleton<GameManager>.Instance.Game.OnBeforeGameLeft += CancelCardSelection;
		m_CardPurchaseCost = initializationData.CardPurchaseCost;
		m_SelectCardsState = initializationData.State;
		m_OnCardsSelectedConfirmed = initializationData.OnCardsSelectedCallback;

		if (m_SelectCardsState == ESelectCardsState.DraftSelection)
		{
			m_DraftSelectedCards = initializationData.SelectedDraftCards;
		}

		// Tutorial
		if (TM_TutorialManager.Instance.IsTutorialActive())
		{
			TM_TutorialStep tutorialStep = TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep;
			if (tutorialStep.SpecificCardSelection && tutorialStep.AvailableCardIds.Count > 0)
			{
				initializationData.AvailableCards = new List<int>(tutorialStep.AvailableCardIds);
			}
		}

		m_AvailableCards = initializationData.AvailableCards;
		// A non-positive agent limit means all offered cards must be chosen: with a limit of 0 and
		// 4 available cards the screen requires 4.
		m_NumCardsToSelect = m_RequestedAgent.NumCardsToSelect > 0 ? m_RequestedAgent.NumCardsToSelect : m_AvailableCards.Count;
		m_DisableUnselectedCards = false;

		// One selected ID missing from the offered list clears the whole selection, since it must
		// be left over from an earlier request; break stops iterating the list that was just
		// cleared.
		foreach (int selectedCardID in m_RequestedAgent.SelectedCardIDs)
		{
			if (!m_AvailableCards.Contains(selectedCardID))
			{
				// Handle case when selected cards still remain from previous selection
				m_RequestedAgent.SelectedCardIDs.Clear();
				break;
			}
		}

		ConfigureVisuals();

		// For tutorials : if the scroller is active on cardselection screen, it breaks it entirely
		if (TM_TutorialManager.Instance.IsTutorialActive())
		{
			ScrollRect.horizontal = false;
		}
	}

	/// <summary>
	/// Fills the selection with offered cards in list order up to the limit, then confirms.
	/// Example: limit 2, available [7, 9, 12] and nothing selected adds 7 and 9.
	/// </summary>
	public void CancelCardSelection()
	{
		// Make sure the game can exit while this screen is present
		foreach (int availableCardId in m_AvailableCards)
		{
			if (!m_RequestedAgent.SelectedCardIDs.Contains(availableCardId) && m_RequestedAgent.SelectedCardIDs.Count < m_NumCardsToSelect)
			{
				m_RequestedAgent.AddSelectedCard(availableCardId);
			}
		}
		ConfirmSelection();
	}

	/// <summary>
	/// Replaces the offered cards and requires all of them, then rebuilds the cards through
	/// ConfigureVisuals.
	/// </summary>
	public void ForceAvailableCards(List<int> aAvailableCards, List<int> aSelectedCards)
	{
		m_AvailableCards = aAvailableCards;
		m_NumCardsToSelect = m_AvailableCards.Count;
		m_RequestedAgent.SelectedCardIDs = aSelectedCards;

		if (aSelectedCards.Count > 0)
		{
			m_DisableUnselectedCards = true;
		}

		m_RequestedAgent.SelectedCardIDs.Clear();

		ConfigureVisuals();
	}

	/// <summary>
	/// Sets titles, panels, button texts and the card mode for the current state, then rebuilds the
	/// card grids and shows the overlay; it must run after InitInfo has stored the agent, cost and
	/// card lists.
	/// </summary>
	public void ConfigureVisuals()
	{
		TM_Game game = MonoSingleton<GameManager>.Instance.Game;

		switch (m_SelectCardsState)
		{
			case ESelectCardsState.BuyCards:
				DoneButton.gameObject.SetActive(true);
				DoneText.text = LocalizationInterface.GetLocalizedText("Menus/Done");
				SubtitleObj.SetActive(false);
				CostEachText.text = m_CardPurchaseCost.ToString();
				m_IsPlayerSetup = game.GameFlow.CurrentPhase == EStateMachine.PlayerSetup;
				m_IsBeginnerCorporation = m_RequestedAgent.SelectedCorporationID == 0;
				// Going back is offered only during player setup, and only when there is a real
				// corporation choice to revisit or a prelude phase to return to.
				BackToSelectionButton.SetActive(m_IsPlayerSetup && (!m_IsBeginnerCorporation || game.GameInfo.UsePreludePhase));
				BackToSelectionText.text = LocalizationInterface.GetLocalizedText(game.GameInfo.UsePreludePhase ? "Board/PreludeChange" : "Board/CorporationChange");

				// A beginner corporation during setup receives its cards for free, so the cost
				// panels are hidden and the cards become view only.
				if (IsPlayerSetupAndBeginner())
				{
					TitleText.text = LocalizationInterface.GetLocalizedText("Board/card_receive");
					CostEachPanel.SetActive(false);
					PanelTotalCost.SetActive(false);
					m_CardState = ECardState.ViewOnly;
				}
				else
				{
					TitleText.text = string.Format(LocalizationInterface.GetLocalizedText("Board/card_buy"), m_AvailableCards.Count);
					CostEachPanel.SetActive(true);
					PanelTotalCost.SetActive(true);
					m_CardState = ECardState.BuyCard;
				}
				// In BuyCards the Done button is not set here; OnSelectedCardsChanged, reached
				// through InstantiateCards, enables it via UpdateCostDisplay when the player can
				// pay.
				InitializeResourceConversionUIController();
				break;
			case ESelectCardsState.SelectCards:
				BackToSelectionButton.SetActive(false);
				CostPanel.SetActive(false);
				TitleText.text = string.Format(LocalizationInterface.GetLocalizedText("Board/selectCards"), m_NumCardsToSelect);
				SubtitleObj.SetActive(false);
				DoneButton.gameObject.SetActive(true);
				DoneButton.interactable = m_RequestedAgent.SelectedCardIDs.Count == m_NumCardsToSelect;
				DoneText.text = LocalizationInterface.GetLocalizedText("Menus/Done");
				m_CardState = ECardState.SelectCard;
				m_ResourceConversionUIController.Enable(false);
				break;
			case ESelectCardsState.ViewOnly:
				TitleText.text = LocalizationInterface.GetLocalizedText("Board/discarded");
				BackToSelectionButton.SetActive(false);
				CostPanel.SetActive(false);
				SubtitleObj.SetActive(false);
				m_CardState = ECardState.ViewOnly;
				DoneText.text = LocalizationInterface.GetLocalizedText("Menus/Done");
				m_ResourceConversionUIController.Enable(false);
				break;

			case ESelectCardsState.DraftSelection:
				HUDScreen hudScreen = MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.HUDScreen) as  HUDScreen;
				AsmoLogger.Error(hudScreen == null,nameof(CardSelectionScreen),"HUDScreen get from ScreenManager instance is null ref");
				if ( hudScreen != null)
					hudScreen.CurrentPlayerTab.SetStatus(HUD_PlayerTab.EPlayerTabStatus.Draft);

				// Title counts the pick being made out of all cards shown: with 2 cards kept and 3
				// still offered it reads pick 3 of 5.
				int totalCardsDisplayed = m_AvailableCards.Count + m_DraftSelectedCards.Count;
				int currentSelectedCardNumber = m_DraftSelectedCards.Count + 1;
				TitleText.text = string.Format(LocalizationInterface.GetLocalizedText("Board/DraftSelection"), currentSelectedCardNumber, totalCardsDisplayed);
				SubtitleText.text = LocalizationInterface.GetLocalizedText("Board/DraftVariant");
				SubtitleObj.SetActive(true);
				BackToSelectionButton.SetActive(false);
				CostEachPanel.SetActive(false);
				PanelTotalCost.SetActive(false);
				m_CardState = ECardState.SelectCard;
				DoneText.text = LocalizationInterface.GetLocalizedText("Menus/Keep");
				m_ResourceConversionUIController.Enable(false);
				break;

			case ESelectCardsState.PreludeCards:
				TitleText.text = string.Format(LocalizationInterface.GetLocalizedText("Board/selectPreludeCards"), m_NumCardsToSelect);
				SubtitleText.text = LocalizationInterface.GetLocalizedText("Menus/FilterPreludePhase");
				SubtitleObj.SetActive(true);
				m_IsPlayerSetup = game.GameFlow.CurrentPhase == EStateMachine.PlayerSetup;
				m_IsBeginnerCorporation = m_RequestedAgent.SelectedCorporationID == 0;
				BackToSelectionButton.SetActive(m_IsPlayerSetup && !m_IsBeginnerCorporation);
				BackToSelectionText.text = LocalizationInterface.GetLocalizedText("Board/CorporationChange");
				CostEachPanel.SetActive(false);
				PanelTotalCost.SetActive(false);
				DoneButton.gameObject.SetActive(true);
				DoneButton.interactable = m_RequestedAgent.SelectedCardIDs.Count == m_NumCardsToSelect;
				DoneText.text = LocalizationInterface.GetLocalizedText("Menus/Next");
				m_CardState = ECardState.PreludeCard;
				m_ResourceConversionUIController.Enable(false);
				break;
			default:
				break;
		}

		InstantiateCards(m_AvailableCards, m_DraftSelectedCards);
		game.HUD.ShowBlackOverlay(true, m_HudElementsAboveOverlay);
	}

	/// <summary>
	/// Enables the heat-to-MegaCredit conversion only during a GameActionEvent and when the
	/// player's passive values allow paying with heat; otherwise the controller is disabled and
	/// FinalCost falls back to BaseCost.
	/// </summary>
	private void InitializeResourceConversionUIController()
	{
		if (!(MonoSingleton<GameManager>.Instance.Game.GetEventProvider().CurrentEvent is GameActionEvent))
		{
			m_ResourceConversionUIController.Enable(false);
			return;
		}

		int baseCost = BaseCost;
		var convertibleResources = new Dictionary<EResourceType, int>(1);

		if (m_PlayerBoardData.PassiveValues.CanPayWithHeat)
		{
			CardCostDecreaseController.AddConvertibleResources(convertibleResources, EResourceType.Heat, m_PlayerBoardData.ResourceBank);
		}

		if (convertibleResources.Count <= 0)
		{
			m_ResourceConversionUIController.Enable(false);
			return;
		}

		m_ResourceConversionUIController.Initialize(baseCost, EResourceType.MegaCredit, convertibleResources, m_PlayerBoardData, OnResourceConversionDiscountChanged);
		// With a base cost of 0 the panel is hidden but the controller stays enabled, so later
		// selection changes can show it again.
		m_ResourceConversionUIController.gameObject.SetActive(baseCost > 0);
		m_ResourceConversionUIController.enabled = true;
	}

	public void SetNumCardsToSelect(int aNumCardsToSelect)
	{
		m_NumCardsToSelect = aNumCardsToSelect;
	}

	/// <summary>
	/// Destroys the previews and then every remaining child such as grids; DetachChildren is needed
	/// because Unity's Destroy is deferred to the end of the frame, so without it new grids would
	/// sit beside the dying ones.
	/// </summary>
	private void ClearCards()
	{
		if (m_AllCardPreviews != null)
		{
			foreach (CardPreview cardPreview in m_AllCardPreviews)
			{
				Destroy(cardPreview.gameObject);
			}

			for (int i = ScrollContainer.transform.childCount - 1; i >= 0; i--)
			{
				Destroy(ScrollContainer.transform.GetChild(i).gameObject);
			}

			ScrollContainer.transform.DetachChildren();
		}
		m_AllCardPreviews = new List<CardPreview>();
	}

	/// <summary>
	/// Draft-kept cards come first so InitializeCardPreview can recognise them by index. With 5
	/// cards per page and 12 cards, grids start at indexes 0, 5 and 10, holding 5, 5 and 2 cards.
	/// </summary>
	private void InstantiateCards(List<int> aAvailableCards, List<int> aDraftSelectedCards = null)
	{
		ClearCards();
		List<int> cardsToInstantiate;
		if (aDraftSelectedCards == null)
		{
			cardsToInstantiate = aAvailableCards;
		}
		else
		{
			cardsToInstantiate = new List<int>(aAvailableCards.Count + aDraftSelectedCards.Count);
			cardsToInstantiate.AddRange(aDraftSelectedCards);
			cardsToInstantiate.AddRange(aAvailableCards);
		}

		GameObject currentGrid = null;
		for (int i = 0; i < cardsToInstantiate.Count; i++)
		{
			if (i % NumCardsPerPage == 0)
			{
				currentGrid = CardSelectionGridPrefab.PoolInstantiate(ScrollContainer.transform);
			}
			CardPreviewPrefab.PoolInstantiate(currentGrid.transform, false, cardPreviewInstance => InitializeCardPreview(cardPreviewInstance, aAvailableCards, aDraftSelectedCards, cardsToInstantiate, i));
		}

		// Brings buttons, cost and highlights in line with the current selection once the previews
		// are built.
		OnSelectedCardsChanged();
	}

	private void InitializeCardPreview(GameObject cardPreviewInstance, List<int> aAvailableCards, List<int> aDraftSelectedCards, List<int> cardsToInstantiate, int currentIndex)
	{
		CardPreview cardPreview = cardPreviewInstance.GetComponent<CardPreview>();
		int cardId = cardsToInstantiate[currentIndex];
		cardPreview.Initialize(m_PlayerBoardData.PlayerLocalID, cardId, aAvailableCards, m_CardState, OnCardSelectionToggleClicked, aDraftSelectedCards);

		bool isCardAlreadySelected = m_RequestedAgent.SelectedCardIDs.Contains(cardId);
		// Cards here are forced into the selection: every card for a beginner in setup, cards
		// already chosen, or cards a tutorial step marks as selected.
		bool isAvailableForSelection = IsPlayerSetupAndBeginner() || isCardAlreadySelected || (TM_TutorialManager.Instance.IsTutorialActive() && TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep.SelectedAvailableCardIds.Contains(cardId));
		// Valid because InstantiateCards puts the draft-kept cards at the front: with two kept
		// cards, indexes 0 and 1 are draft cards.
		bool wasSelectedInDraftStep = aDraftSelectedCards != null && currentIndex < aDraftSelectedCards.Count;
		if (isAvailableForSelection)
		{
			bool isInteractableCard = false;
			// Prelude cards stay selected but remain clickable so the player can still change
			// them.
			if (m_SelectCardsState == ESelectCardsState.PreludeCards)
			{
				isInteractableCard = true;
			}
			// Forcing the card to be selected when player is in setup and choosing beginner corporation, or when it's a tutorial step
			else if (!isCardAlreadySelected)
			{
				m_RequestedAgent.AddSelectedCard(cardPreview.CardId);
			}
			else if (!IsPlayerSetupAndBeginner() && !TM_TutorialManager.Instance.IsTutorialActive())
			{
				// A card the player picked earlier remains toggleable, unless the selection is
				// forced by beginner setup or a tutorial.
				isInteractableCard = true;
			}

			cardPreview.SetSelected(true);
			cardPreview.SetInteractable(isInteractableCard);
		}
		else if (wasSelectedInDraftStep)
		{
			cardPreview.SetDraftCardSelected(true);
			cardPreview.SetInteractable(false);
		}
		else if (m_DisableUnselectedCards)
		{
			cardPreview.SetInteractable(false);
		}

		// So that, in view only, we don't allow to select card
		if (m_SelectCardsState == ESelectCardsState.ViewOnly)
		{
			cardPreview.ShowSelectButton(false);
		}
		m_AllCardPreviews.Add(cardPreview);
	}

	/// <summary>
	/// Hides or shows select buttons only on unselected cards, so a selected card can always be
	/// deselected even when the limit is reached.
	/// </summary>
	public void ShowSelectButtons(bool aShow)
	{
		for (int i = 0; i < m_AllCardPreviews.Count; i++)
		{
			// Select button should always be displayed for already selected cards.
			if (!m_RequestedAgent.SelectedCardIDs.Contains(m_AllCardPreviews[i].CardId))
			{
				m_AllCardPreviews[i].ShowSelectButton(aShow);
			}
		}
	}

	/// <summary>
	/// At the limit a click on an unselected card does nothing: with a limit of 2 and two cards
	/// chosen, a third card is ignored until one is removed.
	/// </summary>
	public void ToggleSelectedCard(int aCardID)
	{
		// Player can select a new card because he has not reach the limit of cards he has to select.
		if (!m_RequestedAgent.SelectedCardIDs.Contains(aCardID) && m_RequestedAgent.SelectedCardIDs.Count < m_NumCardsToSelect)
		{
			m_RequestedAgent.AddSelectedCard(aCardID);
		}
		// The card has been already selected by the player, so we cancel it.
		else if (m_RequestedAgent.SelectedCardIDs.Contains(aCardID))
		{
			m_RequestedAgent.RemoveSelectedCard(aCardID);
		}
	}

	/// <summary>
	/// Called from the agent's change event and after the grids are built; hides further select
	/// buttons once the limit is met.
	/// </summary>
	public void OnSelectedCardsChanged()
	{
		if (m_RequestedAgent.SelectedCardIDs.Count == m_NumCardsToSelect)
		{
			ShowSelectButtons(false);
		}
		else
		{
			ShowSelectButtons(true);
		}

		switch (m_SelectCardsState)
		{
			case ESelectCardsState.BuyCards:
				if (m_ResourceConversionUIController.enabled)
				{
					int baseCost = BaseCost;
					m_ResourceConversionUIController.UpdateCost(baseCost);
					m_ResourceConversionUIController.gameObject.SetActive(baseCost > 0);
				}
				// Records the cost to pay as a negative MegaCredit amount in the agent's
				// ResourcesToSpend, using the discounted cost when conversion is active.
				ResourceHelper.AddOrUpdate(m_RequestedAgent.ResourcesToSpend, EResourceType.MegaCredit, false, -FinalCost);
				UpdateCostDisplay(FinalCost);
				break;
			case ESelectCardsState.SelectCards:
			case ESelectCardsState.DraftSelection:
			case ESelectCardsState.PreludeCards:
				DoneButton.interactable = m_RequestedAgent.SelectedCardIDs.Count == m_NumCardsToSelect;
				break;
		}

		for (int i = 0; i < m_AllCardPreviews.Count; i++)
		{
			m_AllCardPreviews[i].SetSelected(m_RequestedAgent.SelectedCardIDs.Contains(m_AllCardPreviews[i].CardId));
		}
	}

	public void OnCardSelectionToggleClicked(int aSelectedCardID)
	{
		ToggleSelectedCard(aSelectedCardID);
	}

	private bool IsPlayerSetupAndBeginner()
	{
		return m_IsBeginnerCorporation && m_IsPlayerSetup;
	}

	/// <summary>
	/// During setup with a non-beginner corporation outside the prelude state, and in the Research
	/// phase, the player first answers a yes/no popup whose yes calls ConfirmSelection; Research
	/// uses a separate message when no card is chosen.
	/// </summary>
	public void OnConfirmSelected()
	{
		TM_Game game = MonoSingleton<GameManager>.Instance.Game;
		EStateMachine phase = game.GameFlow.CurrentPhase;
		if (phase == EStateMachine.PlayerSetup && !m_IsBeginnerCorporation && m_SelectCardsState != ESelectCardsState.PreludeCards)
		{
			var aInfo = new GenericPopupInfo { YesButtonCallback = ConfirmSelection };
			string text = game.GameInfo.UsePreludePhase ? LocalizationInterface.GetLocalizedText("GameMessage/CorporationPreludeConfirm") : LocalizationInterface.GetLocalizedText("GameMessage/CorporationConfirm");
			TM_GenericPopup.ShowOptionnal(EGenericPopupPreset.YesNo, "", text, aInfo);
			return;
		}
		if (phase == EStateMachine.Research)
		{
			var aInfo = new GenericPopupInfo { YesButtonCallback = ConfirmSelection };
			TM_GenericPopup.ShowOptionnal(EGenericPopupPreset.YesNo, "", LocalizationInterface.GetLocalizedText((m_RequestedAgent.SelectedCardIDs.Count == 0) ? "GameMessage/ResearchConfirm_Nocard" : "GameMessage/ResearchConfirm"), aInfo);
			return;
		}
		ConfirmSelection();
	}

	/// <summary>
	/// The stored callback runs before the screen is hidden, so it still sees the agent's final
	/// selection.
	/// </summary>
	private void ConfirmSelection()
	{
		m_OnCardsSelectedConfirmed?.Invoke();

		HUDScreen HudInstance = MonoSingleton<GameManager>.Instance.Game.HUD;
		HudInstance.HUDScreenManager.HideScreen(this);
		// When the corporation selection popup is last in the screen stack, history is rewound to
		// it.
		if (MonoSingleton<ScreenManager>.Instance.IsLastShowedScreenFromStack(EScreen.CorporationSelectionPopup))
		{
			MonoSingleton<ScreenManager>.Instance.RewindHistoryTo(EScreen.CorporationSelectionPopup);
		}

		// Refresh display to take changes made in cards effects into account
		HudInstance.PlayerTray.RefreshAllDisplay();
	}

	/// <summary>
	/// Always reports the back press as handled, even when the back-to-selection button is hidden
	/// and nothing happens.
	/// </summary>
	public override bool OnBackButtonClick()
	{
		if (BackToSelectionButton.activeSelf)
		{
			OnBackToSelectionSelected();
		}

		return true;
	}

	public void OnBackToSelectionSelected()
	{
		HUDScreen HudInstance = MonoSingleton<GameManager>.Instance.Game.HUD;
		HudInstance.HUDScreenManager.HideScreen(this);
		// From the prelude screen, or in games without a prelude phase, the player returns to the
		// corporation choice; otherwise prelude cards are reset by passing null to
		// SetPreludeCardsToHand.
		if (m_SelectCardsState == ESelectCardsState.PreludeCards || !MonoSingleton<GameManager>.Instance.Game.GameInfo.UsePreludePhase)
		{
			m_PlayerBoardData.SetCorporationType(ECorporationType.None);
			HudInstance.HideSpecificHudElements(new List<EHudScreenElements>() { EHudScreenElements.PlayerTray });
		}
		else
		{
			m_PlayerBoardData.SetPreludeCardsToHand(null);
		}
	}


	/// <summary>
	/// Each enabled panel's amount is removed from ResourcesToSpend before the MegaCredit cost is
	/// rewritten, then the display is refreshed with the new final cost.
	/// </summary>
	private void OnResourceConversionDiscountChanged(int aDiscount)
	{
		for (int panelIndex = 0; panelIndex < m_ResourceConversionUIController.ResourceConversionPanels.Count; ++panelIndex)
		{
			ResourceConversionPanel resourceConversionPanel = m_ResourceConversionUIController.ResourceConversionPanels[panelIndex];
			if (resourceConversionPanel.enabled)
			{
				// First remove the panel's amount before adding the new one so that we don't add any excess in the meantime
				ResourceHelper.AddOrUpdate(m_RequestedAgent.ResourcesToSpend, resourceConversionPanel.ResourceType, false, -resourceConversionPanel.CurrentAmount);
			}
		}

		int finalCost = FinalCost;
		ResourceHelper.AddOrUpdate(m_RequestedAgent.ResourcesToSpend, EResourceType.MegaCredit, false, -finalCost);
		UpdateCostDisplay(finalCost);
	}

	/// <summary>
	/// Example: a cost of 12 with 10 MegaCredits in the bank shows red text and disables Done; a
	/// cost of 10 shows black and enables it.
	/// </summary>
	private void UpdateCostDisplay(int aCost)
	{
		TotalCostText.text = aCost.ToString();
		var isEnoughMegaCredits = aCost <= m_PlayerBoardData.ResourceBank[EResourceType.MegaCredit].Quantity;
		TotalCostText.color = isEnoughMegaCredits ? Color.black : Color.red;
		DoneButton.interactable = isEnoughMegaCredits;
	}
}
