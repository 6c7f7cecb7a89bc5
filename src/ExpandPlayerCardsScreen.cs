/*
 * Shows a player's cards in a horizontally snapping carousel over a black overlay, in a mode set
 * by ECardState. Initialize records the player, card and state, subscribes to the human agent's
 * selection event, and builds pooled previews through ShowCards. HandleState then sets up the
 * selection counter, cost total or play highlights. A preview click flows through OnSelectCard and
 * ToggleSelectedCard into the agent, and the agent's OnSelectedCardsChanged event refreshes ticks,
 * buttons and totals here. Page changes go through HandleOnCardChange, which moves the hologram
 * beam colour and highlights and raises the static OnCardChanged. A replay or another player's
 * move hides the screen at once, while the close button waits for the close animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using TMPro;

using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.Pooling;


public class ExpandPlayerCardsScreen : BaseScreen
{
    [Header("Prefabs")] 
    public GameObject PlayerCardPrefab;

    [Header("Scroller")] 
    public ScrollSnapRect ScrollSnapRect;
    public Transform ScrollContainer;

    [Header("Canvas Group")] 
    public UnityEngine.UI.ScrollRect ScrollRect;

    [Header("Card Selection")] 
    public TextMeshProUGUI TxtCostTotal;
    public TextMeshProUGUI TxtCardsSelected;
    public GameObject TotalCostComponent;
    public GameObject SelectCardsComponent;
    
    [Header("Animator")]
    [SerializeField]
    private Animator screenAnimator;

    // Card
    private List<BaseCardPreview> m_CardPreviews = new List<BaseCardPreview>();

    /// <summary>
    /// Local player id; every preview receives it and it resolves m_HumanAgent.
    /// </summary>
    private int m_PlayerID;
    private TM_HumanAgent m_HumanAgent;

    /// <summary>
    /// Cap on how many cards may be ticked. It is the agent's NumCardsToSelect when positive,
    /// otherwise the whole list; e.g. 0 with 10 cards allows 10.
    /// </summary>
    private int m_NumCardsToSelect;
    /// <summary>
    /// Id of the card on the current page; it drives the beam colour and which preview
    /// DispatchHighlights targets.
    /// </summary>
    private int m_CurrentCardID;

    private ECardState m_State;
    private Action<object[]> m_OnCardPlayed;

    // Events
    public static Action<int> OnCardChanged;

    /// <summary>
    /// Static, so it may have no subscribers; the null check avoids invoking an empty delegate.
    /// </summary>
    private static void TriggerOnCardChanged(int aCardId)
    {
        if(OnCardChanged != null)
        {
            OnCardChanged(aCardId);
        }
    }

    ///////////////////////////////////////////////////////
    // Delegate
    ///////////////////////////////////////////////////////
    protected override void Awake()
    {
        base.Awake();
        // These are static events, which would keep this instance reachable, so OnDestroy detaches
        // them.
        AttachListeners();
    }

    protected override void OnDestroy()
    {
        DetachListeners();
        // Initialize subscribes only when the agent is a TM_HumanAgent, so the unsubscribe is
        // guarded the same way.
        if(m_HumanAgent != null)
        {
            m_HumanAgent.OnSelectedCardsChanged -= OnSelectedCardsChanged;
        }
        base.OnDestroy();
    }

    public override void HideScreen()
    {
        base.HideScreen();
        // Initialize shows the black overlay, and this clears it after the base hide.
        MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HandleBlackOverlay(null);
    }

    public override bool OnBackButtonClick()
    {
        // Back uses the animated close rather than hiding immediately.
        OnCloseButtonClicked();
        return true;
    }

    ///////////////////////////////////////////////////////
    // Listeners
    ///////////////////////////////////////////////////////
    private void AttachListeners()
    {
        GameFlow.GameReplayStatusChanged += OnGameReplayStatusChanged;
        ActionPhase.OtherPlayerHasPlayed += OnOnlinePlayerHasPlayed;
    }

    private void DetachListeners()
    {
        GameFlow.GameReplayStatusChanged -= OnGameReplayStatusChanged;
        ActionPhase.OtherPlayerHasPlayed -= OnOnlinePlayerHasPlayed;
    }

    private void OnGameReplayStatusChanged(object aSender, GameReplayStatusChangedArgs aArgs)
    {
        // Only entering replay hides the screen; leaving replay does nothing.
        if (aArgs.IsReplay)
        {
            HideScreen();
        }
    }

    private void OnOnlinePlayerHasPlayed(object aSender, OtherPlayerHasPlayedArgs aArgs)
    {
        HideScreen();
    }

    ///////////////////////////////////////////////////////
    // Button Callback
    ///////////////////////////////////////////////////////
    public void OnCloseButtonClicked()
    {
        // Nothing is hidden here; OnCloseAnimationComplete does the hide and restores the previous
        // screen.
        screenAnimator.SetTrigger("Close");

        for (int i = 0; i < m_CardPreviews.Count; i++)
        {
            m_CardPreviews[i].CardAnimator.SetTrigger("Close");
        }
    }

    public void OnCloseAnimationComplete()
    {
        HideScreen();

        // Only these three screens are brought back, and any other previous screen stays hidden.
        if (MonoSingleton<ScreenManager>.Instance.IsLastShowedScreenFromStack(EScreen.CardSelectionScreen))
        {
            MonoSingleton<ScreenManager>.Instance.ShowLastScreen();
        }
        else if (MonoSingleton<ScreenManager>.Instance.IsLastShowedScreenFromStack(EScreen.SellPatentPopupScreen))
        {
            MonoSingleton<ScreenManager>.Instance.ShowLastScreen();
        }
        else if (MonoSingleton<ScreenManager>.Instance.IsLastShowedScreenFromStack(EScreen.ViewPlayerCardsScreen))
        {
            MonoSingleton<ScreenManager>.Instance.ShowLastScreen();
        }
    }
    
    ///////////////////////////////////////////////////////
    // Initialization
    ///////////////////////////////////////////////////////
    public void Initialize(int aPlayerID, 
                           int aCardId,
                           List<int> aCardList, 
                           ECardState aCardState, 
                           List<int> aDraftSelectedCardList = null,
                           Action<object[]> aOnCardPlayed = null)
    {
        m_PlayerID = aPlayerID;
        m_CurrentCardID = aCardId;
        m_State = aCardState;
        
        // The beam is coloured from the card that was opened, before any previews exist.
        SetHologramBeamColorFromCard(m_CurrentCardID);

        // For a non-human agent there is no subscription and m_NumCardsToSelect keeps its previous
        // value.
        m_HumanAgent = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(aPlayerID).Agent as TM_HumanAgent;

        if (m_HumanAgent != null)
        {
            m_HumanAgent.OnSelectedCardsChanged += OnSelectedCardsChanged;

            m_NumCardsToSelect = m_HumanAgent.NumCardsToSelect > 0 ? m_HumanAgent.NumCardsToSelect : aCardList.Count;
        }

        List<EHudScreenElements> elementsToHide = new List<EHudScreenElements>
        {
            EHudScreenElements.GlobalParameters,
            EHudScreenElements.PlayerTabs,
            EHudScreenElements.PlayerTray,
            EHudScreenElements.CheckGameStateToggle,
        };
        MonoSingleton<GameManager>.Instance.Game.HUD.ShowBlackOverlay(true, elementsToHide);
        m_OnCardPlayed = aOnCardPlayed;

        // HandleState and the later refresh read m_CardPreviews, so previews are requested first.
        ShowCards(aCardId, aCardList, aDraftSelectedCardList);

        // tutorial : can't scroll
        if (TM_TutorialManager.Instance.IsTutorialActive())
        {
            ScrollRect.horizontal = false;
        }

        // Runs after ShowCards; see HandleState for what each state enables.
        HandleState();

        // Only selection modes get the initial refresh of ticks, select buttons and totals.
        if(SelectCardsComponent.activeSelf)
        {
            OnSelectedCardsChanged();
        }
    }

    private void HandleState()
    {
        switch (m_State)
        {
            // Plain selection shows the counter but hides the cost total.
            case ECardState.SelectCard:
            case ECardState.PreludeCard:
                SelectCardsComponent.SetActive(true);
                TotalCostComponent.SetActive(false);
                UpdateCardSelection();
                break;

            // Buying leaves the cost component as it is, so the total cost stays visible.
            case ECardState.BuyCard:
                SelectCardsComponent.SetActive(true);
                UpdateCardSelection();
                break;

            // Play modes hide the counter and highlight the current card; OnDisable removes the
            // highlight.
            case ECardState.PlayCard:
            case ECardState.SelectAndPlayCardFromHandAction:
            case ECardState.PlayPreludeCard:
            case ECardState.SelectAndPlayPreludeCardAction:
                SelectCardsComponent.SetActive(false);
                DispatchHighlights(true);
                break;

            // During PlayerSetup with SelectedCorporationID 0, the count is shown and every
            // preview is ticked and locked.
            default:
                // Corporation selection
                if (m_HumanAgent != null &&
                    m_HumanAgent.SelectedCorporationID == 0 &&
                    MonoSingleton<GameManager>.Instance.Game.GameFlow.CurrentPhase == EStateMachine.PlayerSetup)
                {
                    SelectCardsComponent.SetActive(true);
                    TotalCostComponent.SetActive(false);
                    TxtCardsSelected.text = m_HumanAgent.SelectedCardIDs.Count.ToString();

                    // Make all cards non buttons with tick marks
                    for (int i = 0; i < m_CardPreviews.Count; i++)
                    {
                        m_CardPreviews[i].SetSelected(true);
                        m_CardPreviews[i].SetInteractable(false);
                    }
                }
                else
                {
                    SelectCardsComponent.SetActive(false);
                }
                break;
        }
    }

    ///////////////////////////////////////////////////////
    // Select Card State Stuff
    ///////////////////////////////////////////////////////
    private void UpdateCardSelection()
    {
        // Total is the purchase cost times the selected count, e.g. 3 × 4 selected = 12.
        TxtCostTotal.text = (MonoSingleton<GameManager>.Instance.Game.GameData.CardPurchaseCost * m_HumanAgent.SelectedCardIDs.Count).ToString();
        TxtCardsSelected.text = m_HumanAgent.SelectedCardIDs.Count.ToString();
    }

    public void UpdateBasedOnTutorialSelectableCards()
    {
        foreach (BaseCardPreview card in m_CardPreviews)
        {
            card.UpdateTutorialSelectableState();
        }
    }

    /// <summary>
    /// Draft-selected cards come before the regular list; e.g. draft [7,9] and list [4,5] give
    /// 7,9,4,5, and selecting 4 starts on page 2. With duplicate ids, the last match sets the page.
    /// </summary>
    private void ShowCards(int aSelectedCardId, List<int> aCardList, List<int> aDraftSelectedCardList = null)
    {
        List<int> cardsToInstantiate;
        if (aDraftSelectedCardList == null)
        {
            cardsToInstantiate = aCardList;
        }
        else
        {
            cardsToInstantiate = new List<int>(aCardList.Count + aDraftSelectedCardList.Count);
            cardsToInstantiate.AddRange(aDraftSelectedCardList);
            cardsToInstantiate.AddRange(aCardList);
        }

        for (int i = 0; i < cardsToInstantiate.Count; i++)
        {
            if (cardsToInstantiate[i] == aSelectedCardId)
            {
                ScrollSnapRect.startingPage = i;
            }

            PlayerCardPrefab.PoolInstantiate(ScrollContainer, false, 
                (item) => {
                    var cardPreview = item.GetComponent<BaseCardPreview>();
                    // Every preview receives the full card list, the draft list and OnSelectCard
                    // as its click handler.
                    cardPreview.Initialize(m_PlayerID, cardsToInstantiate[i], aCardList, m_State, OnSelectCard, aDraftSelectedCardList, m_OnCardPlayed);
                    if (m_State == ECardState.SelectCard || m_State == ECardState.PreludeCard)
                    {
                        cardPreview.SetSelected(m_HumanAgent.SelectedCardIDs.Contains(cardsToInstantiate[i]));
                    }
                    if (aDraftSelectedCardList != null)
                    {
                        cardPreview.SetDraftCardSelected(aDraftSelectedCardList.Contains(cardsToInstantiate[i]));
                    }

                    // HandleOnCardChange indexes this list by page, so it relies on previews being
                    // added in page order.
                    m_CardPreviews.Add(cardPreview);
                });
        }
    }

    ///////////////////////////////////////////////////////
    // Force Selection
    ///////////////////////////////////////////////////////
    public void ForceSelection(int aCardId)
    {
        // Ticks only previews matching aCardId and moves the starting page there. The agent's
        // selected list is left unchanged.
        bool selected;
        for (int i = 0; i < m_CardPreviews.Count; ++i)
        {
            BaseCardPreview cardPreview = m_CardPreviews[i];

            selected = cardPreview.CardId == aCardId;
            cardPreview.SetSelected(selected);

            if (selected == true)
            {
                ScrollSnapRect.startingPage = i;
            }
        }
    }

    ///////////////////////////////////////////////////////
    // TECH design Card State Stuff
    ///////////////////////////////////////////////////////
    private void OnEnable()
    {
        MonoSingleton<GameManager>.Instance.Game.HUD.ShowHologramBeam(true);
    }

    private void OnDisable()
    {
        // GameManager may already be gone during teardown, so the beam is turned off only when it
        // still exists.
        if (MonoSingleton<GameManager>.IsInstantiated && MonoSingleton<GameManager>.Instance.Game != null)
        {
            MonoSingleton<GameManager>.Instance.Game.HUD.ShowHologramBeam(false);
        }

        if(m_State == ECardState.PlayCard
            || m_State == ECardState.SelectAndPlayCardFromHandAction
            || m_State == ECardState.PlayPreludeCard
            || m_State == ECardState.SelectAndPlayPreludeCardAction)
        {
            DispatchHighlights(false);
        }
    }

    public void OnSelectCard(int aCardID)
    {
        ToggleSelectedCard(aCardID);
    }

    public void OnSelectedCardsChanged()
    {
        // At the cap, select buttons remain only on ticked cards so they can still be unticked;
        // below the cap, every button shows.
        if (m_HumanAgent.SelectedCardIDs.Count == m_NumCardsToSelect)
        {
            ShowSelectButtons(false);
        }
        else
        {
            ShowSelectButtons(true);
        }

        for (int i = 0; i < m_CardPreviews.Count; i++)
        {
            m_CardPreviews[i].SetSelected(m_HumanAgent.SelectedCardIDs.Contains(m_CardPreviews[i].CardId));
        }

        UpdateCardSelection();
    }

    private void ShowSelectButtons(bool aShow)
    {
        for (int i = 0; i < m_CardPreviews.Count; i++)
        {
            m_CardPreviews[i].ShowSelectButton(aShow || m_HumanAgent.SelectedCardIDs.Contains(m_CardPreviews[i].CardId));
        }
    }

    public void ToggleSelectedCard(int aCardID)
    {
        // An unticked card is added only below the cap, and a ticked card is removed. With cap 2
        // and two ticked, clicking a third does nothing.
        if (!m_HumanAgent.SelectedCardIDs.Contains(aCardID) && m_HumanAgent.SelectedCardIDs.Count < m_NumCardsToSelect)
        {
            m_HumanAgent.AddSelectedCard(aCardID);
        }
        else
        {
            if (m_HumanAgent.SelectedCardIDs.Contains(aCardID))
            {
                m_HumanAgent.RemoveSelectedCard(aCardID);
            }
        }
    }

    public void HandleOnCardChange(int aCardIndex)
    {
        // aCardIndex is a page index, translated to a card id through m_CardPreviews.
        var cardId = m_CardPreviews[aCardIndex].CardId;

        if(cardId != m_CurrentCardID)
        {
            // The old card is unhighlighted before m_CurrentCardID changes, because
            // DispatchHighlights finds its preview by that id.
            if (m_State == ECardState.PlayCard
                    || m_State == ECardState.SelectAndPlayCardFromHandAction
                    || m_State == ECardState.PlayPreludeCard
                    || m_State == ECardState.SelectAndPlayPreludeCardAction)
            {
                DispatchHighlights(false);
            }

            m_CurrentCardID = cardId;
            SetHologramBeamColorFromCard(m_CurrentCardID);

            if (m_State == ECardState.PlayCard
                    || m_State == ECardState.SelectAndPlayCardFromHandAction
                    || m_State == ECardState.PlayPreludeCard
                    || m_State == ECardState.SelectAndPlayPreludeCardAction)
            {
                DispatchHighlights(true);
            }
        }

        // The event carries the card id, not the page index.
        TriggerOnCardChanged(cardId);
    }

    private void DispatchHighlights(bool aHighlight)
    {
        // Only the first preview with the current id is highlighted. It is cast to BigCardPreview,
        // the type play modes rely on.
        for(int i = 0; i < m_CardPreviews.Count; ++i)
        {
            if(m_CardPreviews[i].CardId == m_CurrentCardID)
            {
                (m_CardPreviews[i] as BigCardPreview).DispatchHighlights(aHighlight);
                break;
            }
        }
    }

    public void SetHologramBeamColorFromCard(int aCardID)
    {
        TM_CardData card = MonoSingleton<GameManager>.Instance.DataSet.GetCardById(aCardID);
        // The card's colour category is looked up in the colour bank, and its main colour tints
        // the HUD beam.
        Color mainColor = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetCardColorDefinition(card.Color).MainColor;
        MonoSingleton<GameManager>.Instance.Game.HUD.SetHologramBeam(mainColor);
    }

    public void TriggerCardUsedAnimation()
    {
    }
}
