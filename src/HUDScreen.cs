/*
 * Drives the in-game HUD for one game. InitInfo takes the game and its data set, places each HUD
 * widget prefab under its container, and then maps five containers to enum keys and to their
 * Animators so that callers can open or close them by key. Start subscribes to static phase,
 * input-request, input-sent and event-handled notifications and to generation changes, and
 * OnDestroy removes them again. Those handlers switch the displayed player, open or close
 * elements, toggle the end-turn button, and show callouts, some of which pause the game flow until
 * they finish. A black overlay can be enabled with chosen elements reordered above it, and card
 * actions are walked to highlight the global parameters they affect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Game.Domain;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using DG.Tweening;
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using UnityEngine;
using UnityEngine.UI;

public class HUDScreen : BaseScreen
{
    [Header("References")]
    [SerializeField] private CanvasGroup m_CanvasGroup;

    [Header("Aspect Ratio")]
    [SerializeField] private CanvasScaler m_HUDCanvasScaler;

    public const float MAX_MOBILE_SCREEN_RATIO = 1.777f; // 16:9 ratio in Landscape => width / height
    private const float DEFAULT_SCREEN_HEIGHT = 900f;
    private const float ASPECT_RATIO_4_3 = 1.333f; // 4:3 ratio in Landscape => width / height

    [Header("Overlay")]
    [SerializeField] private Image m_BlackOverlay;

    [Header("HUD Elements by Platform")]
    [SerializeField] private HUD_ElementDataSet m_PCHUDElementMap;
    [SerializeField] private HUD_ElementDataSet m_MobileHUDElementMap;

    [Header("Global Parameters")]
    [SerializeField] private RectTransform m_GlobalParametersContainer;

    [Header("Top Action Buttons")]
    [SerializeField] private RectTransform m_TopActionButtonsContainer;

    [Header("Player Tabs")]
    [SerializeField] private RectTransform m_PlayerTabsContainer;

    [Header("Player Tray")]
    [SerializeField] private RectTransform m_PlayerTrayContainerParent;
    [SerializeField] private RectTransform m_PlayerTrayContainer;

    [Header("Check Game State Toggle")]
    [SerializeField] private RectTransform m_CheckGameStateToggleContainer;

    [Header("Callouts")]
    [SerializeField] private HUD_Callout m_Callout;

    [Header("Player Log")]
    [SerializeField] private RectTransform m_PlayerLogDescriptionContainer;

    [Header("Card Hologram")]
    [SerializeField] private ParticleSystemColorPicker m_HologramBeamColorPicker;
    [SerializeField] private GameObject m_HologramBeam;

    /// <summary>
    /// m_CurrentGame and m_GameDataSet are set only by InitInfo. The listener setup and most
    /// handlers dereference them, so InitInfo must run before Start.
    /// </summary>
    private TM_Game m_CurrentGame;
    private TM_GameDataSet m_GameDataSet;

    /// <summary>
    /// Maps the five HUD containers by key and is filled by InitializeHudElementsDictionary. The
    /// overlay methods index it directly, so a key outside those five, such as Callouts, makes
    /// ShowBlackOverlay throw.
    /// </summary>
    private Dictionary<EHudScreenElements, GameObject> m_HudElements = new Dictionary<EHudScreenElements, GameObject>();
    /// <summary>
    /// Holds only the containers that have an Animator on themselves or on a descendant.
    /// ShowHudElement can open or close only these.
    /// </summary>
    private Dictionary<EHudScreenElements, Animator> m_HudElementsAnimator = new Dictionary<EHudScreenElements, Animator>();

    /// <summary>
    /// The event is static, so its subscribers are shared by every HUDScreen instance. Only
    /// OnBlackOverlayClicked raises it.
    /// </summary>
    public static event Action BlackOverlayClicked;

    /// <summary>
    /// Starts false so that the first ChangePlayer always sets up the tray, even when automatic
    /// switching is off. It is set true after that and never reset here.
    /// </summary>
    private bool IsTrayInitialized = false;


    /// <summary>
    /// Every Initialize method takes its prefab from this property, which returns the PC element
    /// set.
    /// </summary>
    public HUD_ElementDataSet CurrentPlatformHUDElementMap => m_PCHUDElementMap;

    public HUD_GlobalParameters GlobalParameters { get; private set; }

    public HUD_TopActionButtons TopActionButtons { get; private set; }

    public HUD_PlayerTabs PlayerTabs { get; private set; }

    public HUD_PlayerTab CurrentPlayerTab { get; private set; }

    public HUD_PlayerTray PlayerTray { get; private set; }

    public HUD_CheckGameStateToggle CheckGameStateToggle { get; private set; }

    public HUD_Callout Callout => m_Callout;

    public HUD_PlayerLogDescription PlayerLogDescription { get; private set; }

    /// <summary>
    /// InitInfo sets this to true, and after that it holds the last value passed to
    /// EnableFunctionalities.
    /// </summary>
    public bool HasFunctionalitiesEnabled { get; private set; }


    public GameOptionScreen GameOptions { get; private set; }

    public HUDScreenManager HUDScreenManager { get; private set; }

    /// <summary>
    /// Holds the last id passed to ChangePlayer. It can differ from the player whose tray is shown,
    /// because ChangePlayer may skip the tray switch.
    /// </summary>
    public int DisplayedPlayerLocalId { get; private set; }


    protected override void Awake()
    {
        base.Awake();

        HUDScreenManager = new HUDScreenManager();
    }

    public void Start()
    {
        // Subscribing happens in Start, not Awake, because AttachListeners reads
        // m_CurrentGame.GameData, which exists only after InitInfo.
        AttachListeners();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The static events would otherwise keep delegates to this destroyed screen, and its
        // handlers would keep running on later notifications.
        DetachListeners();

        // Closes the options screen that InitializeHamburgerButton opened. The IsInstantiated
        // check avoids touching the ScreenManager singleton when it no longer exists.
        if (MonoSingleton<ScreenManager>.IsInstantiated)
        {
            MonoSingleton<ScreenManager>.Instance.HideScreenIfShowed(EScreen.GameOptionScreen);
        }
    }

    public override void InitInfo(object aInitInfo = null)
    {
        base.InitInfo(aInitInfo);

        // The as-cast yields null for any other type, so passing anything but a HUDScreenInitInfo
        // throws on the next line.
        var hudInitInfo = aInitInfo as HUDScreenInitInfo;
        m_CurrentGame = hudInitInfo.Game;
        m_GameDataSet = hudInitInfo.GameDataSet;
        HasFunctionalitiesEnabled = true;

        // This runs before the element dictionary is filled. On the first initialization the
        // default list is therefore empty, and the call only disables the overlay and moves it to
        // the end of its siblings.
        ShowBlackOverlay(false);
        
        InitializePlayerTray();
        InitializeHamburgerButton();
        InitializeGlobalParameters(hudInitInfo.GameDataSet);
        InitializeTopActionButtons();
        InitializePlayerTabs(m_CurrentGame, hudInitInfo.GameDataSet);
        InitializeCheckGameStateToggle();
        InstantiatePlayerLogElements();

        // Keys must be built before animators, because the animator lookup iterates m_HudElements.
        InitializeHudElementsDictionary();
        InitializeHudElementAnimatorReferences();
    }

    private void InitializeHudElementsDictionary()
    {
        // Uses indexer assignment rather than Add, so a repeated InitInfo overwrites entries
        // instead of throwing on duplicate keys.
        m_HudElements[EHudScreenElements.ActionButtons] = m_TopActionButtonsContainer.gameObject;
        m_HudElements[EHudScreenElements.GlobalParameters] = m_GlobalParametersContainer.gameObject;
        m_HudElements[EHudScreenElements.PlayerTabs] = m_PlayerTabsContainer.gameObject;
        // The tray entry points to the outer parent, not to m_PlayerTrayContainer. Animator lookup
        // and overlay reordering therefore act on the parent.
        m_HudElements[EHudScreenElements.PlayerTray] = m_PlayerTrayContainerParent.gameObject;
        m_HudElements[EHudScreenElements.CheckGameStateToggle] = m_CheckGameStateToggleContainer.gameObject;
    }

    private void InitializeHudElementAnimatorReferences()
    {
        foreach (KeyValuePair<EHudScreenElements, GameObject> hudElemPair in m_HudElements)
        {
            // If an animator is directly on the hudElement, then hudElem can animate itself
            Animator animator = hudElemPair.Value.GetComponentInChildren<Animator>();

            if (null == animator)
            {
                // HudElement has no Animator of its own, don't add it to the animator dictionary
                continue;
            }

            m_HudElementsAnimator[hudElemPair.Key] = animator;
        }
    }

    private void InitializeHamburgerButton()
    {
        // ShowScreen returns a BaseScreen, and the cast yields null if that screen is some other
        // type. OnDestroy hides this screen again.
        GameOptions = MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.GameOptionScreen) as GameOptionScreen;
    }

    private void InitializeGlobalParameters(TM_GameDataSet aGameDataSet)
    {
        HUD_GlobalParameters globalParametersPrefab = CurrentPlatformHUDElementMap.GlobalParametersPrefab;
        GlobalParameters = Instantiate(globalParametersPrefab, m_GlobalParametersContainer);
        GlobalParameters.Initialize(aGameDataSet);
    }

    private void InitializeTopActionButtons()
    {
        HUD_TopActionButtons topActionButtonsPrefab = CurrentPlatformHUDElementMap.TopActionButtonsPrefab;
        TopActionButtons = Instantiate(topActionButtonsPrefab, m_TopActionButtonsContainer);
        TopActionButtons.HideAwardsAndMilestoneButtons();
    }

    private void InstantiatePlayerLogElements()
    {
        HUD_PlayerLogDescription playerLogDescriptionPrefab = CurrentPlatformHUDElementMap.PlayerLogDescriptionPrefab;
        PlayerLogDescription = Instantiate(playerLogDescriptionPrefab, m_PlayerLogDescriptionContainer);
    }

    private void InitializePlayerTabs(TM_Game aGame, TM_GameDataSet aGameDataSet)
    {
        HUD_PlayerTabs playerTabsPrefab = CurrentPlatformHUDElementMap.PlayerTabsPrefab;
        PlayerTabs = Instantiate(playerTabsPrefab, m_PlayerTabsContainer);

        HUD_PlayerTab playerTabPrefab = CurrentPlatformHUDElementMap.PlayerTabPrefab;
        // PlayerTabs receives the single-tab prefab and this screen, so the individual tabs are
        // not created here.
        PlayerTabsInitInfo tabsInfo = new PlayerTabsInitInfo
        {
            Game = aGame
          , GameDataSet = aGameDataSet
          , HUDScreen = this
          , PlayerTabPrefab = playerTabPrefab
        };
        PlayerTabs.Initialize(tabsInfo);
    }

    private void InitializePlayerTray()
    {
        HUD_PlayerTray playerTrayPrefab = CurrentPlatformHUDElementMap.PlayerTrayPrefab;
        PlayerTray = Instantiate(playerTrayPrefab, m_PlayerTrayContainer);
    }

    private void InitializeCheckGameStateToggle()
    {
        HUD_CheckGameStateToggle checkGameStateTogglePrefab = CurrentPlatformHUDElementMap.CheckGameStateTogglePrefab;
        CheckGameStateToggle = Instantiate(checkGameStateTogglePrefab, m_CheckGameStateToggleContainer);
    }

    public void ShowSpecificHudElements(List<EHudScreenElements> aHudElementsToShow)
    {
        // Goes through ShowHudElement, so PlayerTabs entries are ignored and keys without a
        // recorded Animator have no effect.
        for (int hudToShowIndex = 0; hudToShowIndex < aHudElementsToShow.Count; hudToShowIndex++)
        {
            ShowHudElement(aHudElementsToShow[hudToShowIndex], true);
        }
    }

    public void HideSpecificHudElements(List<EHudScreenElements> aHudElementsToHide)
    {
        for (int hudToHideIndex = 0;hudToHideIndex < aHudElementsToHide.Count; hudToHideIndex++)
        {
            ShowHudElement(aHudElementsToHide[hudToHideIndex], false);
        }
    }

    /// <summary>
    /// Callouts is toggled by activating its GameObject, and PlayerTabs is never hidden. Every
    /// other key sets the Animator's "Open" bool, and a key with no recorded Animator is skipped
    /// silently.
    /// </summary>
    public void ShowHudElement(EHudScreenElements aHudElementToShow, bool aShow)
    {
        switch (aHudElementToShow)
        {
            case EHudScreenElements.Callouts:
                Callout.gameObject.SetActive(aShow);
                break;

            case EHudScreenElements.PlayerTabs:
                // PlayerTabs always show up to display remote players
                break;

            default:
                if (m_HudElementsAnimator.TryGetValue(aHudElementToShow, out Animator elementAnimator))
                {
                    elementAnimator.SetBool("Open", aShow);
                }
                break;
        }
    }

    public void ChangePlayer(int aPlayerLocalId)
    {
        // Stored before the lookup, so DisplayedPlayerLocalId updates even when no tab is found
        // for the id.
        DisplayedPlayerLocalId = aPlayerLocalId;

        CurrentPlayerTab = PlayerTabs.GetHudPlayer(DisplayedPlayerLocalId);
        // Because this clears a Playing status, callers that want the tab marked Playing, such as
        // OnActionStart, set that status after calling ChangePlayer.
        if (CurrentPlayerTab != null && CurrentPlayerTab.GetStatus() == HUD_PlayerTab.EPlayerTabStatus.Playing)
        {
            CurrentPlayerTab.SetStatus(HUD_PlayerTab.EPlayerTabStatus.None);
        }

        // The tray follows the new player only when the setting asks for it, or on the very first
        // call. Example: with the setting off, a first call with player 2 shows tray 2, and a
        // later call with player 3 leaves tray 2 shown.
        if (MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.DoAutomaticallySwitchToCurrentPlayer || IsTrayInitialized == false)
        {
            SetPlayerTray(aPlayerLocalId);
            IsTrayInitialized = true;
        }
    }

    public void SetPlayerTray(int aPlayerLocalId)
    {
        // Open expanded and viewed card screens are closed through their back-button handling
        // before the tray is re-initialized for the new player.
        HideCardScreens(EScreen.ExpandPlayerCardsScreen);
        HideCardScreens(EScreen.ViewPlayerCardsScreen);

        PlayerTray.Initialize(aPlayerLocalId);
        // The tray prefab root must carry an Animator. The "Switch" trigger fires on every call,
        // even for the same player id.
        PlayerTray.GetComponent<Animator>().SetTrigger("Switch");
    }

    /// <summary>
    /// Returns early while reloading and during the setup and research phases. Otherwise it pauses
    /// the game flow, and the callout's completion callback resumes it. Opponents get a message
    /// formatted with their localized color name, while the local player gets a fixed message.
    /// </summary>
    private void DisplayTurnStartCallout(int aPlayerLocalId)
    {
        GameFlow gameFlow = m_CurrentGame.GameFlow;
        EStateMachine currentPhase = gameFlow.CurrentPhase;
        
        if (gameFlow.IsReloadingGame || currentPhase == EStateMachine.PlayerSetup || currentPhase == EStateMachine.Research || currentPhase == EStateMachine.DraftResearch)
        {
            return;
        }

        var    playerHandler = m_CurrentGame.GameInfo.GetPlayerWithLocalId(aPlayerLocalId);
        string sfxLoc;
        string textLocalized;
        EPlayerColor currentPlayerColor = m_CurrentGame.GameData.GetPlayerBoardData(aPlayerLocalId).PlayerColor;
        if (playerHandler.IsOpponent())
        {
            sfxLoc = "SFX_OTHER_PLAYER_TURN";

            string colorNameLocalized = m_GameDataSet.ColorBank.GetPlayerColorDefinition(currentPlayerColor).GetLocalizedName();
            // The localized template is formatted with the color name as its single argument.
            textLocalized = string.Format(LocalizationInterface.GetLocalizedText("GameMessage/PlayerOtherTurn"), colorNameLocalized);
        }
        else
        {
            sfxLoc = "SFX_PLAYER_TURN";

            textLocalized = LocalizationInterface.GetLocalizedText($"GameMessage/PlayerTurn");
        }

        // Pause comes before Show, so the flow is held for the whole callout. Resume(false) in the
        // completion callback releases it, and if that callback never fires the flow stays paused.
        gameFlow.Pause();
        Callout.Show(textLocalized, true, 1f, currentPlayerColor, () => { gameFlow.Resume(false); }, sfxLoc);
    }

    public void DisplayReshuffleNotification()
    {
        GameFlow gameFlow = m_CurrentGame.GameFlow;
        EStateMachine currentPhase = gameFlow.CurrentPhase;

        // Unlike the turn callout, this one also appears during the research phases. Only
        // reloading and PlayerSetup suppress it.
        if (gameFlow.IsReloadingGame || currentPhase == EStateMachine.PlayerSetup)
        {
            return;
        }

        string sfxLoc = "SFX_PLAYERORDERCHANGE";
        string textLocalized = LocalizationInterface.GetLocalizedText("GameMessage/ReshuffleDeck");

        gameFlow.Pause();
        Callout.Show(textLocalized, true, 1f, EPlayerColor.None, () => { gameFlow.Resume(false); }, sfxLoc);
    }

    /// <summary>
    /// CurrentPlayerTab must already be set through ChangePlayer, because both branches below
    /// dereference it.
    /// </summary>
    public void EnableFunctionalities(bool aValue, bool aHideAllElements = false)
    {
        HasFunctionalitiesEnabled = aValue;
        TopActionButtons.EnableButtons(aValue);
        PlayerTray.EnableFunctionalities(aValue);

        // Set the appropriate state of the current player tab's end turn panel
        if (aValue == true && CurrentPlayerTab.IsHumanPlayer() == true && CheckGameStateToggle.IsCheckGameStateActive() == false)
        {
            CurrentPlayerTab.EndTurnPanel.ShowEndTurnButton(false);
        }
        else
        {
            CurrentPlayerTab.EndTurnPanel.HideEndTurnButton();
        }

        // With aHideAllElements the three widgets are activated or deactivated to match aValue.
        // EnableFunctionalities(true, true) therefore also re-shows widgets hidden by an earlier
        // (false, true) call.
        if (aHideAllElements == true)
        {
            GlobalParameters.gameObject.SetActive(aValue);
            PlayerTabs.gameObject.SetActive(aValue);
            TopActionButtons.gameObject.SetActive(aValue);
        }
    }

    public void ShowBlackOverlay(bool aShow, List<EHudScreenElements> aElementsAllowedAboveOverlay = null)
    {
        // A null list means every element in m_HudElements is placed above the overlay.
        if (aElementsAllowedAboveOverlay == null)
        {
            aElementsAllowedAboveOverlay = m_HudElements.Keys.ToList();
        }

        // Disabling the Image hides the overlay and stops it from receiving raycasts. The
        // reordering below still runs in that case.
        m_BlackOverlay.enabled = aShow;
        // The overlay moves to the end of its siblings first, and then each allowed element moves
        // after it, so later list entries draw on top. Example: the list [GlobalParameters,
        // PlayerTray] ends with the order overlay, GlobalParameters, PlayerTray, and any element
        // not listed stays below the overlay.
        m_BlackOverlay.transform.SetAsLastSibling();

        for (int elementIndex = 0; elementIndex < aElementsAllowedAboveOverlay.Count; elementIndex++)
        {
            // Indexes the dictionary directly, so a key that is not one of the five containers
            // throws KeyNotFoundException.
            m_HudElements[aElementsAllowedAboveOverlay[elementIndex]].transform.SetAsLastSibling();
        }
    }

    /// <summary>
    /// Returns list of current hud elements above the screen overlay 
    /// </summary>
    public List<EHudScreenElements> GetHUDElementsAboveOverlay()
    {
        // Sibling indices compare meaningfully only when the overlay and the containers share a
        // parent, as ShowBlackOverlay also assumes. The result follows the dictionary's
        // enumeration order, not the draw order, so passing it back to ShowBlackOverlay can
        // reorder the returned elements among themselves.
        var topElements = new List<EHudScreenElements>(m_HudElements.Count);
        int overlaySiblingIndex = m_BlackOverlay.transform.GetSiblingIndex();
        foreach (EHudScreenElements aHudScreenElem in m_HudElements.Keys)
        {
            if (m_HudElements[aHudScreenElem].transform.GetSiblingIndex() > overlaySiblingIndex)
            {
                topElements.Add(aHudScreenElem);
            }
        }
        return topElements;
    }

    public void ShowHologramBeam(bool aShow)
    {
        m_HologramBeam.SetActive(aShow);
    }

    public void SetHologramBeam(Color aColor)
    {
        m_HologramBeamColorPicker.particleColor = aColor;
    }

    public void HideCardScreens(EScreen eScreen)
    {
        // Closes the screen through its own OnBackButtonClick handling. When GetScreen returns
        // null, nothing happens.
        BaseScreen screen = MonoSingleton<ScreenManager>.Instance.GetScreen(eScreen);

        if (screen != null)
        {
            screen.OnBackButtonClick();
        }
    }

    public bool IsOverlayObject(GameObject aGameObject)
    {
        // Compares against the overlay Image's GameObject by identity.
        return m_BlackOverlay.gameObject == aGameObject;
    }

    public bool IsOverlayEnabled()
    {
        return m_BlackOverlay.enabled;
    }

    public void ShowAffectedHUDElements(int aCardID, bool aShow)
    {
        TM_CardData cardData = m_GameDataSet.CardDataSet.GetCardById(aCardID);

        ShowAffectedHUDElements(cardData.Actions, aShow);
    }

    /// <summary>
    /// Walks the actions recursively. SpendForAction recurses into its resulting actions,
    /// IncreaseGlobalParameter highlights that parameter, and every other action type is ignored.
    /// No amount is forwarded, so ShowAffectedGlobalParams uses its default of 0.
    /// </summary>
    public void ShowAffectedHUDElements(List<TM_CardAction> aCardActions, bool aShow)
    {
        for (int actionIndex = 0; actionIndex < aCardActions.Count; actionIndex++)
        {
            ECardAction actionType = aCardActions[actionIndex].ActionType;
            switch (actionType)
            {
                case ECardAction.SpendForAction:
                    // The as-casts rely on ActionType matching the concrete action class. A
                    // mismatch yields null and throws on the member access.
                    ShowAffectedHUDElements((aCardActions[actionIndex] as SpendForResourceAction).ResultingActions, aShow);
                    break;

                case ECardAction.IncreaseGlobalParameter:
                    IncreaseGlobalParameterAction increaseGlobalParamAction = aCardActions[actionIndex] as IncreaseGlobalParameterAction;
                    ShowAffectedGlobalParams(increaseGlobalParamAction.GlobalResourceType, aShow);
                    break;
            }
        }
    }

    /// <summary>
    /// Shows the appropriate highlight on the specified <see cref="EGlobalParameter"/>
    /// </summary>
    /// <param name="aGlobalParameter"> The <see cref="EGlobalParameter"/> to be highlighted </param>
    /// <param name="aAmount"> The gained amount of the <see cref="EGlobalParameter"/> to be highlighted </param>
    /// <param name="aShow"> Whether or not to show highlights </param>
    public void ShowAffectedGlobalParams(EGlobalParameter aGlobalParameter, bool aShow, int aAmount = 0)
    {
        // Oxygen and temperature suppress the gain highlight once Value equals MaxValue, even when
        // aShow is true, while hiding still passes false. The ocean highlight ignores both the
        // maximum and aAmount. Example: with oxygen at its maximum and aShow true, the call
        // becomes ShowGainHighlight(false, aAmount).
        switch (aGlobalParameter)
        {
            case EGlobalParameter.OxygenLevel:
                bool oxygenLevelIsMaxed = m_CurrentGame.GameData.OxygenLevel.Value == m_CurrentGame.GameData.OxygenLevel.MaxValue;
                GlobalParameters.OxygenBar.ShowGainHighlight(aShow && !oxygenLevelIsMaxed, aAmount);
                break;

            case EGlobalParameter.TemperatureLevel:
                bool temperatureLevelIsMaxed = m_CurrentGame.GameData.TemperatureLevel.Value == m_CurrentGame.GameData.TemperatureLevel.MaxValue;
                GlobalParameters.TemperatureBar.ShowGainHighlight(aShow && !temperatureLevelIsMaxed, aAmount);
                break;

            case EGlobalParameter.OceanLevel:
                GlobalParameters.OceanTileCounter.ShowHighlight(aShow);
                break;

            default: break;
        }
    }

    /// <summary>
    /// Shows the appropriate highlight on the specified <see cref="EGlobalParameter"/> that's currently not meeting the card's requirement
    /// </summary>
    /// <param name="aGlobalParameter"> The <see cref="EGlobalParameter"/> to be highlighted </param>
    /// <param name="aShow"> Whether or not to show highlights </param>
    public void ShowMissingGlobalParams(EGlobalParameter aGlobalParameter, bool aShow)
    {
        // Unlike ShowAffectedGlobalParams, this applies no maximum check. Other parameters fall to
        // the default case and change nothing.
        switch (aGlobalParameter)
        {
            case EGlobalParameter.OxygenLevel:
                GlobalParameters.OxygenBar.ShowMissingParamHighlight(aShow);
                break;

            case EGlobalParameter.TemperatureLevel:
                GlobalParameters.TemperatureBar.ShowMissingParamHighlight(aShow);
                break;

            case EGlobalParameter.OceanLevel:
                GlobalParameters.OceanTileCounter.ShowMissingRequirementHighlight(aShow);
                break;

            default: break;
        }
    }

    public void OnBlackOverlayClicked()
    {
        BlackOverlayClicked?.Invoke();
    }

    /// <summary>
    /// Returns true to mark the back press as handled whether or not the player confirms. Only the
    /// Yes button quits.
    /// </summary>
    public override bool OnBackButtonClick()
    {
        var genericPopupInfo = new GenericPopupInfo()
        {
            YesButtonCallback = () => QuitGame(false)
        };

        GenericPopup.Show(EGenericPopupPreset.YesNo, LocalizationInterface.GetLocalizedText("Popup/LeaveGameConfirm"), genericPopupInfo);

        return true;
    }

    private void QuitGame(bool aIsForfeit)
    {
        // The only caller here passes false, so leaving through the popup is not a forfeit.
        m_CurrentGame.QuitGame(aIsForfeit, EScreen.BackgroundScreen);
    }

    private void AttachListeners()
    {
        // Every subscription here needs a matching removal in DetachListeners. Each generic
        // RequestInputState<T> or HandleEventState<T> is a separate static event per event type,
        // and the draft, starting-card and research requests share OnInputRequested.
        TM_Phase.PhaseStart += OnPhaseStart;
        TM_Phase.PhaseEnd += OnPhaseEnd;

        RequestInputState<GameActionEvent>.InputRequested += OnActionRequested;
        RequestInputState<DraftCardEvent>.InputRequested += OnInputRequested;
        RequestInputState<StartingCardEvent>.InputRequested += OnInputRequested;
        RequestInputState<SelectResearchCardsEvent>.InputRequested += OnInputRequested;
        RequestInputState<FinalPlantConversionEvent>.InputRequested += OnFinalPlantConversionRequested;

        RequestInputState<GameActionEvent>.PlayerInputSent += OnActionSent;
        RequestInputState<StartingCardEvent>.PlayerInputSent += OnStartingCardSent;
        RequestInputState<SelectResearchCardsEvent>.PlayerInputSent += OnSelectCardsSent;
        RequestInputState<FinalPlantConversionEvent>.PlayerInputSent += OnFinalPlantConversionSent;

        HandleEventState<GameActionEvent>.StartHandlingGameStateEvent += OnStartHandlingEvent;
        HandleEventState<FinalPlantConversionEvent>.StartHandlingGameStateEvent += OnStartHandlingEvent;

        HandleEventState<StartingCorporationEvent>.GameStateEventHandled += OnStartingCorporationEventHandled;
        HandleEventState<StartingCardEvent>.GameStateEventHandled += OnStartingCardEventHandled;
        HandleEventState<GameActionEvent>.GameStateEventHandled += OnGameActionEventHandled;
        HandleEventState<PlayerChange>.GameStateEventHandled += OnPlayerChangeHandled;
        HandleEventState<FinalPlantConversionEvent>.GameStateEventHandled += OnFinalPlantConversionHandled;

        ApplyStashedGameDataState.StashedGameDataApplied += OnStashApplied;

        // This is the only instance event here, and it needs GameData to be non-null when Start
        // runs.
        m_CurrentGame.GameData.OnGenerationLevelChanged += OnGenerationLevelChanged;
    }

    private void DetachListeners()
    {
        TM_Phase.PhaseStart -= OnPhaseStart;
        TM_Phase.PhaseEnd -= OnPhaseEnd;

        RequestInputState<GameActionEvent>.InputRequested -= OnActionRequested;
        RequestInputState<DraftCardEvent>.InputRequested -= OnInputRequested;
        RequestInputState<StartingCardEvent>.InputRequested -= OnInputRequested;
        RequestInputState<SelectResearchCardsEvent>.InputRequested -= OnInputRequested;
        RequestInputState<FinalPlantConversionEvent>.InputRequested -= OnFinalPlantConversionRequested;

        RequestInputState<GameActionEvent>.PlayerInputSent -= OnActionSent;
        RequestInputState<StartingCardEvent>.PlayerInputSent -= OnStartingCardSent;
        RequestInputState<SelectResearchCardsEvent>.PlayerInputSent -= OnSelectCardsSent;
        RequestInputState<FinalPlantConversionEvent>.PlayerInputSent -= OnFinalPlantConversionSent;
        
        HandleEventState<GameActionEvent>.StartHandlingGameStateEvent -= OnStartHandlingEvent;
        HandleEventState<FinalPlantConversionEvent>.StartHandlingGameStateEvent -= OnStartHandlingEvent;

        HandleEventState<StartingCorporationEvent>.GameStateEventHandled -= OnStartingCorporationEventHandled;
        HandleEventState<StartingCardEvent>.GameStateEventHandled -= OnStartingCardEventHandled;
        HandleEventState<GameActionEvent>.GameStateEventHandled -= OnGameActionEventHandled;
        HandleEventState<PlayerChange>.GameStateEventHandled -= OnPlayerChangeHandled;
        HandleEventState<FinalPlantConversionEvent>.GameStateEventHandled -= OnFinalPlantConversionHandled;

        ApplyStashedGameDataState.StashedGameDataApplied -= OnStashApplied;

        // Guarded because OnDestroy can run on a screen whose InitInfo never set a game. Removing
        // a delegate that was never added from the static events above has no effect.
        if (null != m_CurrentGame && m_CurrentGame.GameData != null)
        {
            m_CurrentGame.GameData.OnGenerationLevelChanged -= OnGenerationLevelChanged;
        }
    }

    private void OnPhaseStart(TM_Phase aStartingPhase)
    {
        // Phases not listed here, including DraftResearch, leave the HUD unchanged when they
        // start. Draft and Research share one handler.
        switch (aStartingPhase.StateMachineID)
        {

            case EStateMachine.PlayerSetup:
                OnPlayerSetupStart();
                break;

            case EStateMachine.Prelude:
                OnPreludeStart();
                break;

            case EStateMachine.Action:
                OnActionStart();
                break;

            case EStateMachine.Draft:
            case EStateMachine.Research:
                OnDraftOrResearchStart();
                break;

            case EStateMachine.FinalPlantConversion:
                OnFinalPlantConversionStart();
                break;

            default: break;
        }
    }

    private void OnPlayerSetupStart()
    {
        ShowSpecificHudElements(new List<EHudScreenElements>
        {
            EHudScreenElements.PlayerTabs
        });

        // Only show HUD elements when showing tutorial
        if (TM_TutorialManager.Instance.IsTutorialActive())
        {
            ShowSpecificHudElements(new List<EHudScreenElements>
            {
                EHudScreenElements.GlobalParameters
            });
        }
    }

    private void OnPreludeStart()
    {
        // Opens every keyed element and then clears all tab statuses before marking the current
        // tab. CurrentPlayerTab can still be null if ChangePlayer has not run yet, hence the
        // null-conditional, and solo games skip the Playing status.
        ShowSpecificHudElements(m_HudElements.Keys.ToList());
        PlayerTabs.ResetAllPlayerTabs();

        if (!m_CurrentGame.GameInfo.IsSoloModeGame())
        {
            CurrentPlayerTab?.SetStatus(HUD_PlayerTab.EPlayerTabStatus.Playing);
        }
    }

    private void OnActionStart()
    {
        // Order matters here. ChangePlayer sets CurrentPlayerTab and clears a Playing status,
        // EnableFunctionalities then needs that tab, and only after both is the tab marked
        // Playing.
        ShowSpecificHudElements(m_HudElements.Keys.ToList());
        TopActionButtons.EnableButtons(true);
        PlayerTabs.ResetAllPlayerTabs();

        TM_GameInfo gameInfo = m_CurrentGame.GameInfo;
        ChangePlayer(gameInfo.CurrentPlayerLocalId);
        EnableFunctionalities(true);
        CurrentPlayerTab.SetStatus(HUD_PlayerTab.EPlayerTabStatus.Playing);

        int currentGeneration = m_CurrentGame.GameData.GenerationLevel;
        // In a game with a prelude phase, generation 1 logs a generation increment of -1 and hides
        // the end-turn button that EnableFunctionalities may have just shown. The options screen
        // is reached through m_CurrentGame.HUD rather than through this screen's GameOptions.
        if (gameInfo.UsePreludePhase && currentGeneration == 1)
        {
            m_CurrentGame.HUD.GameOptions.PlayerLoggerMenu.LogGenerationIncrement(-1);
            CurrentPlayerTab.EndTurnPanel.HideEndTurnButton();
        }
    }

    private void OnDraftOrResearchStart()
    {
        ShowSpecificHudElements(m_HudElements.Keys.ToList());
        TopActionButtons.EnableButtons(true);
        // Closes expanded and viewed card screens through their back-button handling, as
        // SetPlayerTray does.
        HideCardScreens(EScreen.ExpandPlayerCardsScreen);
        HideCardScreens(EScreen.ViewPlayerCardsScreen);
    }

    private void OnResearchStart()
    {
        OnDraftOrResearchStart();
    }

    private void OnFinalPlantConversionStart()
    {
        // Only ActionButtons and GlobalParameters close. The tray stays open, and the
        // EnableFunctionalities(false) call below also hides the current tab's end-turn button.
        HideSpecificHudElements(new List<EHudScreenElements>
        {
            EHudScreenElements.ActionButtons,
            EHudScreenElements.GlobalParameters
        });

        EnableFunctionalities(false);
    }

    private void OnPhaseEnd(TM_Phase aEndingPhase)
    {
        // Logs the match start event once setup ends. This sits outside the switch because
        // PlayerSetup also clears callouts there.
        if (aEndingPhase.StateMachineID == EStateMachine.PlayerSetup)
        {
            MonoSingleton<TM_AmplitudeManager>.Instance.LogMatchStartEvent();
        }

        switch (aEndingPhase.StateMachineID)
        {
            case EStateMachine.Action:
                OnActionEnd();
                break;

            case EStateMachine.PlayerSetup:
            case EStateMachine.Research:
            case EStateMachine.DraftResearch:
            case EStateMachine.SubDraftResearch:
            case EStateMachine.Prelude:
                // Clears pending callouts and hides the current one when any of these phases ends.
                Callout.ClearPending();
                Callout.Hide();
                break;

            default: break;
        }
    }

    private void OnActionEnd()
    {
        TopActionButtons.EnableButtons(false);
    }

    private void OnInputRequested(InputRequestedArgs aArgs)
    {
        // Switches the HUD to the player being asked for input, then refreshes the tray display.
        ChangePlayer(aArgs.PlayerID);
        PlayerTray.RefreshAllDisplay();
    }

    private void OnActionRequested(InputRequestedArgs aArgs)
    {
        OnInputRequested(aArgs);
        // OnInputRequested runs first, so CurrentPlayerTab points at the requested player before
        // it handles the request. The button effect plays only when the current player, read
        // through the GameManager singleton, is not an opponent.
        CurrentPlayerTab.HandleActionRequest();

        TM_GameInfo gameInfo = MonoSingleton<GameManager>.Instance.Game.GameInfo;
        if (!gameInfo.CurrentPlayer.IsOpponent())
        {
            TopActionButtons.AnimateEffect();
        }
    }

    private void OnFinalPlantConversionRequested(InputRequestedArgs aArgs)
    {
        OnInputRequested(aArgs);
        CurrentPlayerTab.HandleFinalPlantConversionRequest();
    }

    private void OnActionSent(GameActionEvent aInput)
    {
        // Set the 'HasFunctionalities' to true: because in the future we may want to hide the hud screen during game (ex: when watching other opponents playing)
        // If we have it set to false when trying to do an action that sets it to true (like a play card action), HUDScreen.EnableFunctionalities() will not work
        EnableFunctionalities(true); 

        // This runs after EnableFunctionalities(true), which can show the current tab's end-turn
        // button, so the sender's button ends up hidden.
        PlayerTabs.GetHudPlayer(aInput.PlayerLocalID).EndTurnPanel.HideEndTurnButton();
    }

    private void OnFinalPlantConversionSent(FinalPlantConversionEvent aInput)
    {
        PlayerTabs.GetHudPlayer(aInput.PlayerLocalID).EndTurnPanel.HideEndTurnButton();

        Callout.ClearPending();
        Callout.Hide();
    }

    private void OnStartingCardSent(StartingCardEvent aInput)
    {
        TM_GameInfo gameInfo = m_CurrentGame.GameInfo;

        // In pass-and-play every keyed element closes once a player submits starting cards. Online
        // games show a waiting callout until the end-of-setup condition is satisfied, and other
        // games do nothing here.
        if (gameInfo.IsPassAndPlayGame())
        {
            HideSpecificHudElements(m_HudElements.Keys.ToList());
        }
        else if (gameInfo.IsOnline && !m_CurrentGame.GetCondition<EndPlayerSetupPhaseCondition>().IsSatisfied())
        {
            DisplayWaitingForPlayers();
        }
    }

    private void OnSelectCardsSent(SelectResearchCardsEvent aInput)
    {
        TM_GameInfo gameInfo = m_CurrentGame.GameInfo;
        GameFlow gameFlow = m_CurrentGame.GameFlow;

        // The sender's tab turns Ready in every mode. The waiting callout appears only online,
        // outside PlayerSetup, while the research condition is unmet.
        PlayerTabs.GetHudPlayer(aInput.PlayerLocalID).SetStatus(HUD_PlayerTab.EPlayerTabStatus.Ready);

        if (gameInfo.IsOnline && gameFlow.CurrentPhase != EStateMachine.PlayerSetup && !m_CurrentGame.GetCondition<EndResearchPhaseCondition>().IsSatisfied())
        {
            DisplayWaitingForPlayers();
        }
    }

    private void DisplayWaitingForPlayers()
    {
        // This Show call passes only text, and this method does not pause the game flow.
        Callout.Show(LocalizationInterface.GetLocalizedText("GameMessage/WaitingForPlayers"));
    }

    private void OnStartHandlingEvent(IEvent aEvent)
    {
        // Only PlayerChange events switch the player, and other events reaching this handler are
        // ignored.
        bool isPlayerChangeEvent = aEvent is PlayerChange;
        if (isPlayerChangeEvent)
        {
            ChangePlayer(aEvent.PlayerLocalID);
        }
    }

    private void OnStartingCorporationEventHandled(StartingCorporationEvent aEvent)
    {
        var playerInfo = m_CurrentGame.GameInfo.GetPlayerWithLocalId(aEvent.PlayerLocalID);

        // Only a non-opponent's corporation choice switches the HUD to that player and opens the
        // tray. Opponents only get their tab updated.
        if (!playerInfo.IsOpponent())
        {
            ChangePlayer(aEvent.PlayerLocalID);
            ShowSpecificHudElements(new List<EHudScreenElements> { EHudScreenElements.PlayerTray });
        }

        // For corporation id 5 the tray plays a MegaCredit resource animation, passing the
        // player's MegaCredit production quantity as both quantity arguments.
        if (aEvent.Corporation == 5)
        {
            TM_PlayerProductionResourceData MegaCreditResourceData = m_CurrentGame.GameData.GetPlayerBoardData(aEvent.PlayerLocalID).ResourceBank[EResourceType.MegaCredit];
            PlayerTray.TriggerResourceAnimation(EResourceType.MegaCredit, true, MegaCreditResourceData.ProductionQuantity, MegaCreditResourceData.ProductionQuantity);
        }

        PlayerTabs.UpdatePlayer(aEvent.PlayerLocalID);
    }

    private void OnStartingCardEventHandled(StartingCardEvent aEvent)
    {
        PlayerTabs.UpdatePlayer(aEvent.PlayerLocalID);
    }

    private void OnGameActionEventHandled(GameActionEvent aEvent)
    {
        // ActionType and TurnEndType are stored as ints and cast to enums here. Only EndTurn
        // actions are passed to the tab.
        if (aEvent.ActionType == (int)EActionType.EndTurn)
        {
            PlayerTabs.GetHudPlayer(aEvent.PlayerLocalID).HandleEndTurnAction((EEndTurnType)aEvent.TurnEndType);
        }
    }

    private void OnPlayerChangeHandled(PlayerChange aEvent)
    {
        // The callout runs first and may pause the game flow until it finishes. The tab state is
        // then set from the current phase, and other phases leave the tab unchanged.
        DisplayTurnStartCallout(aEvent.PlayerLocalID);
        HUD_PlayerTab playerTab = PlayerTabs.GetHudPlayer(aEvent.PlayerLocalID);

        var stateMachineId = m_CurrentGame.GameFlow.CurrentPhase;
        switch (stateMachineId)
        {
            case EStateMachine.Action:
            case EStateMachine.Prelude:
                playerTab.HandleNextActionPlayer();
                break;

            case EStateMachine.FinalPlantConversion:
                playerTab.SetStatus(HUD_PlayerTab.EPlayerTabStatus.ConversionPhase);
                break;
        }
    }

    private void OnFinalPlantConversionHandled(FinalPlantConversionEvent aEvent)
    {
        PlayerTabs.GetHudPlayer(aEvent.PlayerLocalID).SetStatus(HUD_PlayerTab.EPlayerTabStatus.ConversionDone);
    }

    private void OnStashApplied(StashGameDataService.StashedGameData aStash)
    {
        // The global parameter displays are set directly from the restored stash values, each with
        // false as the second argument. The tabs' terraforming rates are then forced from the
        // stashed player boards.
        GlobalParameters.OxygenBar.SetLevel(aStash.GameData.OxygenLevel.Value, false);
        GlobalParameters.TemperatureBar.SetLevel(aStash.GameData.TemperatureLevel.Value, false);
        GlobalParameters.OceanTileCounter.SetCounter(aStash.GameData.OceanLevel.Value, false);

        PlayerTabs.ForceTerraformingRate(aStash.GameData.PlayerBoardData);

        TopActionButtons.UpdateAwardsAndMilestones();

        // Rebuilds the logger's events for replay after the stash is applied.
        GameOptions.PlayerLoggerMenu.UpdateLoggerEventsForReplay();
    }

    private void OnGenerationLevelChanged(int aGenerationLevel)
    {
        // Called from GameData's OnGenerationLevelChanged, which AttachListeners subscribed to.
        GlobalParameters.GenerationLevelCounter.SetCounter(aGenerationLevel);
    }
}
