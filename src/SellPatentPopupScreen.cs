/*
 * A popup that lists the current player's hand cards as selectable previews and works in one of
 * two modes chosen in InitInfo. An init value of -1 selects patent selling with a cost per card;
 * any other value selects choosing a single card to discard. The selection is stored on the local
 * human agent. Toggling a card changes that selection, and the agent's OnSelectedCardsChanged
 * event then refreshes the highlights, the Sell button and the total. Awake must run before
 * InitInfo so that the agent is known when the previews are built.
 */
using System;
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.Pooling;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SellPatentPopupScreen : BaseScreen
{

    [SerializeField] private TextMeshProUGUI TitleText;

    [Header("Cost")]
    [SerializeField] private TextMeshProUGUI CostEachText;
    [SerializeField] private GameObject EachText;
    [SerializeField] private GameObject PanelCost;

    [Header("Card Setup")]
    [SerializeField] private GameObject CardPreviewPrefab;

    [Header("Card Scroller")]
    public GameObject GridViewPrefab;
    [SerializeField] private GameObject ScrollContainer;
    [SerializeField] private int NumCardsPerPage;

    [Header("Confirm Section")]
    [SerializeField] private TextMeshProUGUI TotalCostText;
    [SerializeField] private Button CancelButton;
    [SerializeField] private Button SellButton;
    [SerializeField] private TextMeshProUGUI SellButtonText;

    [Header("HUD")]
    [SerializeField] private List<EHudScreenElements> elementsAllowedAboveOverlay;

    [Header("Dirty Hack")]
    [SerializeField] CanvasGroup CanvasGroup;

    /// <summary>
    /// Static, so a subscriber receives it from any instance. It is raised on a confirmed sale or
    /// discard, and also on cancel in discard mode.
    /// </summary>
    public static event EventHandler<EventArgs> OnSellEvent;

    private List<CardPreview> m_AllCardPreviews = new List<CardPreview>(20);
    private bool m_IsInitialized;

    private TM_HumanAgent m_HumanAgent;

    /// <summary>
    /// -1 means sell mode. Any other value, set from InitInfo, means discard mode, where at most
    /// one card can be selected.
    /// </summary>
    private int m_CardId = -1;

    /// <summary>
    /// Snapshot of the selection taken in sell mode just before the agent callback runs.
    /// OnEndBehaviorSellButtonTriggered uses it to refill the agent's list if that list is empty by
    /// then.
    /// </summary>
    private List<int> m_CardsSelected;

    #region Lifecycle methods

    public void Awake()
    {
        base.Awake();
        CostEachText.text = (MonoSingleton<GameManager>.Instance.Game.GameData.SellPatentCost).ToString();
        // The handler subscribed here is removed again in OnDestroy.
        m_HumanAgent = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(MonoSingleton<GameManager>.Instance.Game.GameInfo.GetMyPlayerLocalId()).Agent as TM_HumanAgent;
        m_HumanAgent.OnSelectedCardsChanged += OnSelectedCardsChanged;
        HideGameHud();
    }

    private void HideGameHud()
    {
        // Turns on the black overlay, leaving only the listed HUD elements visible above it.
        MonoSingleton<GameManager>.Instance.Game.HUD.ShowBlackOverlay(true, elementsAllowedAboveOverlay);
    }

    private void ShowGameHud()
    {
    }

    private void OnDisable()
    {
        ShowGameHud();
    }

    private void OnDestroy()
    {
        m_HumanAgent.OnSelectedCardsChanged -= OnSelectedCardsChanged;
        for (int ii = 0; ii < m_AllCardPreviews.Count; ii++)
        {
            var preview = m_AllCardPreviews[ii];
            if (m_AllCardPreviews != null)
            {
                preview.OnCardExpendClick -= OnCardExpendClick;
            }
        }

        base.OnDestroy();
    }

    #endregion

    #region Buttons

    public override void InitInfo(object aInitInfo = null)
    {
        base.InitInfo(aInitInfo);
        // Unboxing cast, so aInitInfo must be a boxed int. Null or any other type throws here.
        m_CardId = (int)aInitInfo;
        InstantiateCards();
        bool showCost;
        if (m_CardId == -1)
        {
            showCost = true;
            TitleText.text = LocalizationInterface.GetLocalizedText("Board/sp_sellpatent_title");
            SellButtonText.text = LocalizationInterface.GetLocalizedText("Menus/sell");
        }
        else
        {
            showCost = false;
            TitleText.text = LocalizationInterface.GetLocalizedText("Menus/SelectDiscard");
            SellButtonText.text = LocalizationInterface.GetLocalizedText("Menus/Discard");
            CancelButton.gameObject.SetActive(true);
        }
        // The cost label's parent, the "each" text and the cost panel are shown only in sell mode.
        CostEachText.transform.parent.gameObject.SetActive(showCost);
        EachText.SetActive(showCost);
        PanelCost.SetActive(showCost);
    }
    private void InstantiateCards()
    {
        TM_PlayerBoardData playerData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId);

        var playerCards = playerData.HandCards;

        m_AllCardPreviews.Clear();
        GameObject curPage = null;
        // A new pooled grid page starts at indices 0, N, 2N and so on. With NumCardsPerPage 6 and
        // 14 cards, pages start at cards 0, 6 and 12, holding 6, 6 and 2 cards. A value of 0 makes
        // the modulo throw.
        for (int i = 0; i < playerCards.Count; ++i)
        {
            if(i % NumCardsPerPage == 0)
            {
                curPage = GridViewPrefab.PoolInstantiate(ScrollContainer.transform);
            }
            // Each preview reports expand clicks to OnCardExpendClick and selection toggles to
            // OnCardSelectionToggleClicked.
            CardPreviewPrefab.PoolInstantiate(curPage.transform, false, (item) =>
            {
                CardPreview preview = item.GetComponent<CardPreview>();
                preview.OnCardExpendClick += OnCardExpendClick;
                preview.Initialize(MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId, playerCards[i], playerCards, ECardState.SelectCard, OnCardSelectionToggleClicked);
                m_AllCardPreviews.Add(preview);
            });
        }
        // Brings highlights, the button and the total in line with any selection the agent already
        // holds.
        OnSelectedCardsChanged();
    }

    private void OnCardExpendClick()
    {
        // Re-applies the black overlay with the same allowed elements after a card is expanded.
        HideGameHud();
    }

    public void OnSelectedCardsChanged()
    {
        // In discard mode, once one card is chosen, only that card keeps its select button. With
        // zero or several chosen, every card shows one.
        if(m_CardId != -1)
        {
            if(m_HumanAgent.SelectedCardIDs.Count == 1)
            {
                ShowSelectButtons(false);
            }
            else
            {
                ShowSelectButtons(true);
            }
        }

        SellButton.interactable = m_HumanAgent.SelectedCardIDs.Count > 0;

        for (int ii = 0; ii < m_AllCardPreviews.Count; ii++)
        {
            var preview = m_AllCardPreviews[ii];
            preview.SetSelected(m_HumanAgent.SelectedCardIDs.Contains(preview.CardId));
        }

        // Total is cost per card times the selected count; for example, a cost of 3 with 2 cards
        // selected shows 6.
        int totalCost = MonoSingleton<GameManager>.Instance.Game.GameData.SellPatentCost * m_HumanAgent.SelectedCardIDs.Count;
        TotalCostText.text = (totalCost).ToString();
    }

    private void ShowSelectButtons(bool aShow)
    {
        for (int ii = 0; ii < m_AllCardPreviews.Count; ii++)
        {
            var preview = m_AllCardPreviews[ii];
            preview.ShowSelectButton(aShow || m_HumanAgent.SelectedCardIDs.Contains(preview.CardId));
        }
    }

    public void ToggleSelectedCard(int aCardID)
    {
        if (!m_HumanAgent.SelectedCardIDs.Contains(aCardID))
        {
            // In discard mode a new pick replaces the current one, so the selection never grows
            // past one card.
            if (m_CardId != -1 && m_HumanAgent.SelectedCardIDs.Count == 1)
            {
                m_HumanAgent.RemoveSelectedCard(m_HumanAgent.SelectedCardIDs[0]);
            }
            m_HumanAgent.AddSelectedCard(aCardID);
        }
        else
        {
            if (m_HumanAgent.SelectedCardIDs.Contains(aCardID)) { m_HumanAgent.RemoveSelectedCard(aCardID); }
        }
    }

    public void OnCardSelectionToggleClicked(int aCardID)
    {
        ToggleSelectedCard(aCardID);
    }

    public override bool OnBackButtonClick()
    {
        // Back acts exactly like Cancel; returning true marks the back press as handled.
        OnCancelButtonTriggered();
        return true;
    }

    public void DirtyHide(bool aHide)
    {
        // Hides the popup and stops it taking input while the object stays active, so its previews
        // and state remain.
        CanvasGroup.alpha = aHide == true ? 0 : 1;
        CanvasGroup.interactable = aHide == true ? false : true;
        CanvasGroup.blocksRaycasts = aHide == true ? false : true;
    }

    public void OnCancelButtonTriggered()
    {
        // Closes the popup and clears the selection first. Sell mode then re-enables HUD functions
        // and reopens the standard project action. Discard mode still raises OnSellEvent, now with
        // an empty selection.
        MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HideScreen(this, false);
        m_HumanAgent.ClearSelectedCards();
        if(m_CardId == -1)
        {
            MonoSingleton<GameManager>.Instance.Game.HUD.EnableFunctionalities(true, false);
            MonoSingleton<GameManager>.Instance.Game.HUD.TopActionButtons.OnClick(EActionType.StandardProject);
        }
        else
        {
            if(OnSellEvent != null) { OnSellEvent(this, new EventArgs()); }
        }
    }

    public void OnSellButtonTriggered()
    {
        // With nothing selected, the screen closes and a message popup appears. Its OK button
        // reopens this screen with the same init info.
        if(m_HumanAgent.SelectedCardIDs.Count==0)
        {
            GenericPopupInfo popupInfo = new GenericPopupInfo();
            string localizedMessageID = "GameMessage/SelectPatentToSell";
            popupInfo.OkButtonCallback = () => {
                MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.SellPatentPopupScreen, "", InitInfoObj);
            };
            GenericPopup.Show(EGenericPopupPreset.YesOnly, LocalizationInterface.GetLocalizedText(localizedMessageID), popupInfo);
            MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HideScreen(this, false);
            return;
        }

        if (m_CardId == -1)
        {
            // Sell mode takes a copy of the selection before invoking the agent's sell-patent
            // callback, and the screen stays open.
            m_CardsSelected = new List<int>(m_HumanAgent.SelectedCardIDs);
            m_HumanAgent.InvokeSelectActionCallbackForSellPatentAction();
        }
        else
        {
            // In discard mode the screen closes only when a listener exists to receive the event.
            if (OnSellEvent != null)
            {
                OnSellEvent(this, new EventArgs());
                MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HideScreen(this, false);
            }
        }
    }

    public void OnEndBehaviorSellButtonTriggered()
    {
        // When the selection is empty, refills it from the snapshot, which must have been taken by
        // a sell-mode OnSellButtonTriggered call; then raises OnSellEvent and closes.
        if(m_HumanAgent.SelectedCardIDs.Count == 0)
        {
            m_HumanAgent.SelectedCardIDs.AddRange(m_CardsSelected);
        }
        if (OnSellEvent != null) { OnSellEvent(this, new EventArgs()); }
        MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HideScreen(this, false);
    }
    #endregion
}
