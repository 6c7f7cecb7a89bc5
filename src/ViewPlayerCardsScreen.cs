/*
 * Screen that shows a player's cards in paged grids and lets the user sort them or, in some
 * states, pick one to play. InitInfo receives an object array of player ID, screen state, card ID
 * list and, for action-input states, a play callback. It rebuilds the pooled grids and cards,
 * picks the card interaction mode and visible widgets, applies a saved or default sort, and dims
 * and adjusts the HUD. Sorting reorders the card list and re-parents cards into the existing
 * grids. Closing plays close animations, and OnCloseAnimationComplete hides the screen and
 * restores the HUD. In the action-input states (hand during action and both prelude states) the
 * user cannot close the screen.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.Localization;
using LorvaTor.Pooling;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ViewPlayerCardsScreen : BaseScreen
{
    [Header("Prefabs")]
    [SerializeField] public GameObject PlayerCardPrefab;
    [SerializeField] public GameObject GridViewPrefab;
    [Header("Scroller")]
    public Transform ScrollContainer;
    /// <summary>
    /// Must be above zero, because it is used with % and / to split cards into pages.
    /// </summary>
    public int NumCardsPerPage;
    public ScrollRect ScrollRect;
    [Header("Filters")]
    public GameObject m_FilterContainer;
    public Button m_BtnFilterPlayability;
    public Button FilterChronologicalButton;
    public Image m_ImgFilterCostSelected;
    public Image m_ImgFilterPlayabilitySelected;
    public Image m_ImgFilterCardTypeSelected;
    public Image m_ImgFilterTagsSelected;
    public Image m_ImgFilterPlayOrderSelected;
    [Header("Played Cards")]
    public TextMeshProUGUI m_TxtScreenTitle;
    public TextMeshProUGUI m_TxtNoPlayedCards;
    [SerializeField] private Animator screenAnimator;
    [Header("Title")]
    [SerializeField] private GameObject m_TitleContainer;
    [SerializeField] private TextMeshProUGUI m_TitleText;
    [Header("Other")]
    public EViewCardsScreenState State;

    [Header("Check Game State Toggle")]
    [SerializeField] private GameObject m_CheckGameStateToggleContainer;
    [SerializeField] private RectTransform m_CheckGameStateToggle;

    private int m_PlayerID = -1;
    private bool m_IsStarted = false;
    private ECardState m_CardState;
    /// <summary>
    /// Card ID to scroll to; any value below 1 means no focus.
    /// </summary>
    private int m_FocusedCard = -1;
    private CardSorter m_CardSorter = new CardSorter();
    private ESortingMethod m_CurrentSortingMethod;
    private List<CardPreview> m_Cards = new List<CardPreview>();
    private List<GameObject> m_Grids = new List<GameObject>();
    /// <summary>
    /// Current player when the screen was opened; the saved sort configuration is stored under this
    /// ID.
    /// </summary>
    private int openedByPlayerId;
    private Action<object[]> m_OnCardPlayed;
    /// <summary>
    /// Records whether the overlay click handler was subscribed, so DetachListeners removes only
    /// what AttachListeners added.
    /// </summary>
    private bool m_IsOverlayListenerAttached = false;

    #region MonoBehaviour
    protected override void Awake()
    {
        base.Awake();
        // The State check inside AttachListeners reads State as it is at Awake, which is its
        // serialized value unless InitInfo has already run.
        AttachListeners();
    }

    private void Start()
    {
        // Applies any focus requested through GoToCardPage before Start; after m_IsStarted is set,
        // later requests scroll at once.
        GoToFocusedCard();
        m_IsStarted = true;
    }

    protected override void OnDestroy()
    {
        DetachListeners();
        base.OnDestroy();
    }
    #endregion

    #region BaseScreen
    public override void InitInfo(object aInitInfo = null)
    {
        base.InitInfo(aInitInfo);

        // Expected layout: [0] player ID, [1] screen state, [2] List<int> of card IDs, and [3] the
        // play callback, which is read only for action-input states.
        var objectArray = aInitInfo as object[];
        m_PlayerID = (int) objectArray[0];
        State = (EViewCardsScreenState) objectArray[1];
        bool isActionInput = State == EViewCardsScreenState.ViewHandCardsDuringAction || State == EViewCardsScreenState.ViewPreludeCards || State == EViewCardsScreenState.ViewPreludeCardsDuringAction;

        var cardIds = objectArray[2] as List<int>;

        if (isActionInput)
        {
            m_OnCardPlayed = objectArray[3] as Action<object[]>;
        }

        m_Cards.Clear();

        // Old grids are destroyed instead of reused, and m_Cards is emptied first, so no stale
        // card references remain.
        foreach (GameObject grid in m_Grids)
            Destroy(grid);
        m_Grids.Clear();

        // Must run before the cards are created, because each card's Initialize receives
        // m_CardState.
        ChooseCardState();

        GameObject currentGrid = null;
        for (var index = 0; index < cardIds.Count; index++)
        {
            // Starts a new grid every NumCardsPerPage cards; for example, 14 cards with 6 per page
            // create grids at indices 0, 6 and 12.
            if(index % NumCardsPerPage == 0)
            {
                currentGrid = GridViewPrefab.PoolInstantiate(ScrollContainer, false, null);
                // One layout constraint when fewer than 5 cards remain from this index, otherwise
                // two; with 14 cards, the grid at 6 gets 2 (8 remain) and the grid at 12 gets 1 (2
                // remain).
                currentGrid.GetComponent<GridLayoutGroup>().constraintCount = ((cardIds.Count - index) < 5) ? 1 : 2;
                m_Grids.Add(currentGrid);
            }
            
            // Each card is added to m_Cards inside the pool callback, so m_Cards follows the order
            // in which the callbacks run.
            PlayerCardPrefab.PoolInstantiate(currentGrid.transform, false, (item) =>
            {
                var cardProfileView = item.GetComponent<CardPreview>();
                cardProfileView.Initialize(m_PlayerID, cardIds[index], cardIds, m_CardState, null, null, m_OnCardPlayed);
                cardProfileView.ShowSelectButton(false);
                m_Cards.Add(cardProfileView);
            });
        }

        // Runs after card creation because the used-card states show the no-played-cards text
        // based on m_Cards.Count.
        HandleState();
        // May apply a saved sort method; if it does, the chronological default below is skipped.
        InitializeCardSorter();

        if (TM_TutorialManager.Instance.IsTutorialActive())
            ScrollRect.horizontal = false;
        
        MonoSingleton<GameManager>.Instance.Game.HUD.ShowBlackOverlay(true, new List<EHudScreenElements>()
        {
            EHudScreenElements.GlobalParameters, 
            EHudScreenElements.PlayerTabs,
            EHudScreenElements.PlayerTray
        });

        MonoSingleton<GameManager>.Instance.Game.HUD.ShowHologramBeam(true);
        MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.SetCardHandActive(false, false);
        MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.SetUsedCardsAndLogActive(false);

        // Captured at open so HideScreen and SortCards save the sort configuration under the same
        // player.
        openedByPlayerId = MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId;
        UpdateCheckGameStateToggle();
        
        // sort cards by chrono by default
        if (m_CurrentSortingMethod == ESortingMethod.None)
        {
            SortCards(ESortingMethod.Chronological);
        }
    }

    public override void HideScreen()
    {
        // Save last used sort configuration
        m_CardSorter.SaveSortConfiguration(State, openedByPlayerId);

        // Reverses the beam and tray changes made in InitInfo, then asks the HUD screen manager to
        // hide this screen.
        HUDScreen hud = MonoSingleton<GameManager>.Instance.Game.HUD;

        hud.ShowHologramBeam(false);
        hud.PlayerTray.SetCardHandActive(true, false);
        hud.PlayerTray.SetUsedCardsAndLogActive(true);
        hud.HUDScreenManager.HideScreen(this, false);
    }

    public override bool OnBackButtonClick()
    {
        // Back uses the same close path, so it does nothing in the action-input states.
        OnCloseButtonClicked();
        return true;
    }

    private void AttachListeners()
    {
        // The overlay click closes the screen only in states the user may close, which match the
        // states OnCloseButtonClicked accepts.
        if (State != EViewCardsScreenState.ViewHandCardsDuringAction &&
            State != EViewCardsScreenState.ViewPreludeCards &&
            State != EViewCardsScreenState.ViewPreludeCardsDuringAction)
        {
            HUDScreen.BlackOverlayClicked += OnCloseButtonClicked;
            m_IsOverlayListenerAttached = true;
        }

        // The start of a replay and a play by another player both force the screen to close.
        GameFlow.GameReplayStatusChanged += OnGameReplayStatusChanged;
        ActionPhase.OtherPlayerHasPlayed += OnOnlinePlayerHasPlayed;
    }

    private void DetachListeners()
    {
        if (m_IsOverlayListenerAttached)
        {
            HUDScreen.BlackOverlayClicked -= OnCloseButtonClicked;
            m_IsOverlayListenerAttached = false;
        }

        GameFlow.GameReplayStatusChanged -= OnGameReplayStatusChanged;
        ActionPhase.OtherPlayerHasPlayed -= OnOnlinePlayerHasPlayed;
    }

    private void OnGameReplayStatusChanged(object aSender, GameReplayStatusChangedArgs aArgs)
    {
        // Closes only when the status changes to replay, not when a replay ends.
        if (aArgs.IsReplay)
            OnCloseButtonClicked();
    }

    private void OnOnlinePlayerHasPlayed(object aSender, OtherPlayerHasPlayedArgs aArgs)
    {
        OnCloseButtonClicked();
    }

    private void ChooseCardState()
    {
        switch (State)
        {
            case EViewCardsScreenState.ViewHandCards:
                TM_Player player = MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayer;

                // Cards are playable only when the viewed player is the current player, is not
                // AI-controlled, the game is in the Action phase and the game-state check toggle
                // is off; otherwise they are view-only.
                if (!(player.Agent is TM_AIAgent) &&
                    player.LocalID == m_PlayerID &&
                    MonoSingleton<GameManager>.Instance.Game.GameFlow.CurrentPhase == EStateMachine.Action &&
                    !MonoSingleton<GameManager>.Instance.Game.HUD.CheckGameStateToggle.IsCheckGameStateActive())
                {
                    m_CardState = ECardState.PlayCard;
                }
                else
                {
                    m_CardState = ECardState.ViewOnly;
                }
                break;
            case EViewCardsScreenState.ViewHandCardsDuringAction:
                m_CardState = ECardState.SelectAndPlayCardFromHandAction;
                break;
            case EViewCardsScreenState.ViewOpponentUsedCards:
                m_CardState = ECardState.ViewOpponent;
                break;
            case EViewCardsScreenState.ViewPlayerUsedCards:
                m_CardState = ECardState.ViewOnly;
                break;
            case EViewCardsScreenState.ViewPreludeCards:
                m_CardState = ECardState.PlayPreludeCard;
                break;
            case EViewCardsScreenState.ViewPreludeCardsDuringAction:
                m_CardState = ECardState.SelectAndPlayPreludeCardAction;
                break;
            // An unlisted state keeps m_CardState from the previous use of this screen.
            default:
                break;
        }
    }

    private void HandleState()
    {
        // The title is hidden first and turned back on only for the prelude and hand-during-action
        // states; widgets a case does not touch keep their earlier active state.
        m_TitleContainer.SetActive(false);

        switch (State)
        {
            case EViewCardsScreenState.ViewPreludeCards:
            case EViewCardsScreenState.ViewPreludeCardsDuringAction:
                m_TitleContainer.SetActive(true);
                m_TitleText.text = LocalizationInterface.GetLocalizedText("Board/playPreludeCard");
                m_TxtScreenTitle.gameObject.SetActive(false);
                m_FilterContainer.SetActive(false);
                m_TxtNoPlayedCards.gameObject.SetActive(false);
                break;
            case EViewCardsScreenState.ViewHandCardsDuringAction:
                m_TitleContainer.SetActive(true);
                m_TitleText.text = LocalizationInterface.GetLocalizedText("Board/playCard");
                m_TxtScreenTitle.gameObject.SetActive(false);
                m_FilterContainer.SetActive(true);
                m_BtnFilterPlayability.gameObject.SetActive(true);
                m_TxtNoPlayedCards.gameObject.SetActive(false);
                break;
            case EViewCardsScreenState.ViewHandCards:
                m_TxtScreenTitle.gameObject.SetActive(false);
                m_FilterContainer.SetActive(true);
                m_BtnFilterPlayability.gameObject.SetActive(true);
                m_TxtNoPlayedCards.gameObject.SetActive(false);
                break;
            case EViewCardsScreenState.ViewPlayerUsedCards:
                m_FilterContainer.SetActive(true);
                m_TxtScreenTitle.gameObject.SetActive(true);
                m_BtnFilterPlayability.gameObject.SetActive(false);
                m_TxtNoPlayedCards.gameObject.SetActive(m_Cards.Count == 0);
                FilterChronologicalButton.gameObject.SetActive(true);
                break;
            case EViewCardsScreenState.ViewOpponentUsedCards:
                m_FilterContainer.SetActive(true);
                m_TxtScreenTitle.gameObject.SetActive(true);
                m_BtnFilterPlayability.gameObject.SetActive(false);
                m_TxtNoPlayedCards.gameObject.SetActive(m_Cards.Count == 0);
                FilterChronologicalButton.gameObject.SetActive(true);
                break;
            default:
                break;
        }

    }

    #endregion

    #region Public Methods
    public void GoToCardPage(int aCardId)
    {
        // Before Start the focus is only stored, and Start performs the scroll.
        m_FocusedCard = aCardId;

        if(m_IsStarted)
        {
            GoToFocusedCard();
        }
    }

    private void GoToFocusedCard()
    {
        // IDs below 1 include the default -1, which means no card was requested.
        if (m_FocusedCard < 1)
        {
            return;
        }
        // The page comes from the card's position in the player's HandCards in game data, not from
        // m_Cards. Integer division already floors, so index 13 with 6 per page gives page 2, and
        // a card that is not found (-1) gives page 0.
        int index = Mathf.FloorToInt(MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(m_PlayerID).HandCards.IndexOf(m_FocusedCard) / NumCardsPerPage);
        ScrollRect.GetComponent<ScrollSnapRect>().startingPage = index;
        ScrollRect.GetComponent<ScrollSnapRect>().SetPage(index);
    }

    private void ReorderCards()
    {
        GameObject currentGrid = null;
        var j = 0;
        // Walks the sorted list and moves to the next existing grid every NumCardsPerPage cards,
        // so m_Grids must already hold enough grids, as InitInfo creates.
        for (var i = 0; i < m_Cards.Count; i++)
        {
            if(i % NumCardsPerPage == 0)
            {
                currentGrid = m_Grids[j];
                j++;
            }

            // Detaching first forces a real re-parent even for cards already in the target grid,
            // so children end up in the same order as m_Cards.
            m_Cards[i].transform.SetParent(null);
            m_Cards[i].transform.SetParent(currentGrid.transform);
            // Each card gets the newly ordered list.
            m_Cards[i].SetCardList(m_Cards);
        }
    }

    public void SortCardsByCost()
    {
        SortCards(ESortingMethod.Cost);
    }

    public void SortCardsByPlayability()
    {
        SortCards(ESortingMethod.Playability);
    }

    public void SortCardsByColor()
    {
        SortCards(ESortingMethod.CardColor);
    }

    public void SortCardsByTag()
    {
        SortCards(ESortingMethod.Tags);
    }

    public void SortCardsByChronology()
    {
        SortCards(ESortingMethod.Chronological);
    }

    private void SortCards(ESortingMethod aSortingMethod)
    {
        m_CurrentSortingMethod = aSortingMethod;

        // The list is passed by ref, so the sorter may replace m_Cards, and the layout is rebuilt
        // from the result.
        m_CardSorter.SortCards(ref m_Cards, aSortingMethod);
        ReorderCards();
        UpdateSortStates();

        // Sort choices made during the tutorial are not saved.
        if (!TM_TutorialManager.Instance.IsTutorialActive())
        {
            // Save last used sort configuration
            m_CardSorter.SaveSortConfiguration(State, openedByPlayerId);
        }
    }

    private void InitializeCardSorter()
    {
        // Reads sort settings from the current player's board data, not from m_PlayerID's.
        TM_PlayerBoardData playerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId);
        // Hand and prelude states use the hand sort method. If that method is None, or the screen
        // shows used cards, the played-card sort method is used when it is set.
        if ((State == EViewCardsScreenState.ViewHandCards || State == EViewCardsScreenState.ViewHandCardsDuringAction
            || State == EViewCardsScreenState.ViewPreludeCards || State == EViewCardsScreenState.ViewPreludeCardsDuringAction)
            && playerBoardData.CardSortingMethod != ESortingMethod.None)
        {
            m_CurrentSortingMethod = playerBoardData.CardSortingMethod;
            m_CardSorter.InitializeSort(ref m_Cards, playerBoardData.CardSortingMethod, playerBoardData.CardSortingModifier);
            ReorderCards();
            UpdateSortStates();
        }
        else if (playerBoardData.PlayedCardSortingMethod != ESortingMethod.None)
        {
            m_CurrentSortingMethod = playerBoardData.PlayedCardSortingMethod;
            m_CardSorter.InitializeSort(ref m_Cards, playerBoardData.PlayedCardSortingMethod, playerBoardData.PlayedCardSortingModifier);
            ReorderCards();
            UpdateSortStates();
        }
    }

    private void UpdateSortStates()
    {
        // At most one highlight is on; with None, all are off.
        m_ImgFilterCostSelected.enabled = m_CurrentSortingMethod == ESortingMethod.Cost;
        m_ImgFilterPlayabilitySelected.enabled = m_CurrentSortingMethod == ESortingMethod.Playability;
        m_ImgFilterCardTypeSelected.enabled = m_CurrentSortingMethod == ESortingMethod.CardColor;
        m_ImgFilterTagsSelected.enabled = m_CurrentSortingMethod == ESortingMethod.Tags;
        m_ImgFilterPlayOrderSelected.enabled = m_CurrentSortingMethod == ESortingMethod.Chronological;
    }
    
    public void OnUseCard(int aCardId)
    {
        // Sends a PlayCard selection with the card ID followed by four zeros, then hides the
        // screen by ID without the close animation triggers used by OnCloseButtonClicked.
        MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayer.HandleSelectActionSelection(EActionType.PlayCard, new object[] { aCardId, 0, 0, 0, 0 });
        MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HideScreen(EScreen.ViewPlayerCardsScreen, false);
    }

    public void OnCloseButtonClicked()
    {
        // These states require a card choice, so closing is refused.
        if (State == EViewCardsScreenState.ViewHandCardsDuringAction ||
            State == EViewCardsScreenState.ViewPreludeCards ||
            State == EViewCardsScreenState.ViewPreludeCardsDuringAction)
        {
            return;
        }

        AudioInterface.PlaySound("SFX_INGAME_CARDCLOSE");

        // Nothing is hidden here; hiding is left to OnCloseAnimationComplete.
        screenAnimator.SetTrigger("Close");

        for (int i = 0; i < m_Cards.Count; i++)
        {
            m_Cards[i].CardAnimator.SetTrigger("Close");
        }
    }


    public void OnCloseAnimationComplete()
    {
        HideScreen();

        // The previous screen is shown again only if the card selection screen was the last one
        // shown and the game-state check is not active.
        if (MonoSingleton<ScreenManager>.Instance.IsLastShowedScreenFromStack(EScreen.CardSelectionScreen) && !MonoSingleton<GameManager>.Instance.Game.HUD.CheckGameStateToggle.IsCheckGameStateActive())
            MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.ShowLastScreen();
    }
    #endregion

    #region Check Game State Toggle
    public void OnForceClickOnCheckGameStateToggle()
    {
        MonoSingleton<GameManager>.Instance.Game.HUD.CheckGameStateToggle.ForceClickOnToggle();
    }

    private void UpdateCheckGameStateToggle()
    {
        // The toggle is shown only in the prelude states.
        m_CheckGameStateToggleContainer.SetActive(State == EViewCardsScreenState.ViewPreludeCards || State == EViewCardsScreenState.ViewPreludeCardsDuringAction);

        Transform tmpToggleTransform = MonoSingleton<GameManager>.Instance.Game.HUD.CheckGameStateToggle.GetToogleTransfom();
        // Moves the toggle to the HUD toggle's world x and y and keeps its own z.
        m_CheckGameStateToggle.position = new Vector3(tmpToggleTransform.position.x, tmpToggleTransform.position.y, m_CheckGameStateToggle.position.z);
        var parentLossyScale = m_CheckGameStateToggle.lossyScale;
        var localScale = m_CheckGameStateToggle.localScale;
        // Sets the local scale so the world scale matches the HUD toggle: with a HUD lossy scale
        // of 2, an own lossy scale of 0.5 and a local scale of 1, the local scale becomes 2 / 0.5
        // * 1 = 4, giving a world scale of 2.
        m_CheckGameStateToggle.localScale = new Vector3(tmpToggleTransform.lossyScale.x / parentLossyScale.x * localScale.x,
            tmpToggleTransform.lossyScale.y / parentLossyScale.y * localScale.y, localScale.z);
    }
    #endregion
}
