/*
 * Hosts one game session as a Unity component. Start registers it with GameManager, builds
 * per-game services from the connection's game info, waits one frame, then runs
 * InitializeGameCoroutine. That coroutine creates game data and decks, shows the HUD, initializes
 * the board, begins each player, creates the ScoreManager and action event player, and initializes
 * GameFlow. Afterwards the loading screen is hidden and StartNewGame is raised. Update drives
 * GameFlow only after initialization. QuitGame_Async stops the flow, logs analytics with the local
 * rank, leaves or forfeits the game, resets game info and unloads the scene.
 */
using LorvaTor.Audio;
using LorvaTor.AchievementModule;
using LorvaTor.EltaVio;
using LorvaTor.Events;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.StateMachine;
using System;
using System.Collections;
using UnityEngine;

public class TM_Game : MonoBehaviour, IServiceProvider
{

    #region Public_Delegates

    /// <summary>
    /// Invoked in CreateGameData after GameData is built and variant start values are set, but
    /// before any decks are assigned.
    /// </summary>
    public Action OnCreateGameData;
    /// <summary>
    /// Invoked once action, corporation and prelude decks have all been set.
    /// </summary>
    public Action OnCreateGameDataComplete;

    #endregion //DelegatesAndEvents



    #region Public_Events

    /// <summary>
    /// Raised by the initialization callback, right after HideLoadingScreen.
    /// </summary>
    [Tooltip("Event raised when a new game starts.")]
    public GameEvent StartNewGame;

    /// <summary>
    /// Invoked after server or save handling on quit, but before game info is reset and the scene
    /// unloaded.
    /// </summary>
    public Action OnGameLeft;
    /// <summary>
    /// Invoked first in QuitGame_Async, before the flow stops.
    /// </summary>
    public Action OnBeforeGameLeft;

    #endregion //Events



	#region Public_Properties

	/// <summary>
	/// CreateGameData assigns a new instance. ForceSetGameData keeps the instance and passes the
	/// new data to its Copy.
	/// </summary>
	public TM_GameData GameData { get; private set; }
    public HexagonalBoard Board;

    public TM_GameInfo GameInfo;
    /// <summary>
    /// Gates Update, so GameFlow.Update never runs before GameFlow.Initialize.
    /// </summary>
    public bool InitializationComplete { get; private set; }
    public bool IsReplayDisabled;


    public PlayerLoggerController PlayerLogger { get; private set; }
    /// <summary>
    /// Created during initialization after players begin. QuitGame_Async reads the local rank
    /// through it.
    /// </summary>
    public ScoreManager ScoreManager { get; private set; }
    #endregion //Public_Properties



    #region Private_Fields
    [Header("Other")]
    public GameFlow GameFlow = new GameFlow();

    [Header("Camera")]
    public PerspectiveCameraController CameraController;

    [HideInInspector]
    public HUDScreen HUD;

    /// <summary>
    /// Set in Start and cleared at the end of the coroutine, so OnDestroy stops it and the music
    /// only when initialization is still running.
    /// </summary>
    private Coroutine InitializationCoroutine;
    /// <summary>
    /// Sums the focused time, adding each span from gaining focus to losing it.
    /// </summary>
    private float m_GameTotalTime;
    private float m_GainedFocusStartTime;

    private RandomGeneratorService m_RandomService;
    private TM_EventHistory m_EventHistory;
    private TM_EventProvider m_EventProvider;
    private SimultaneousTurnBuffer m_SimultaneousTurnBuffer;
    private StashGameDataService m_StashGameDataService;
    private RequestedPlayerService m_RequestedPlayerToPlay;
    private OnlineSynchronizationService m_OnlineSynchronizationService;
    private GameActionEventPlayer m_GameActionEventPlayer;
    #endregion //Private_Fields





    #region Private_Methods

    private void InitializeServices()
    {
        //Base services
        GameInfo = AsmodeeManager.Instance.ServerConnectionHandler.GameInfo;
        // Both generators use GameSeed, so the same game info gives the same UnityEngine.Random
        // sequence.
        m_RandomService = new RandomGeneratorService(GameInfo.GameSeed);
        UnityEngine.Random.InitState(GameInfo.GameSeed);

        //Dependant on base services
        m_EventHistory = new TM_EventHistory();
        m_EventProvider = new TM_EventProvider();
        m_SimultaneousTurnBuffer = new SimultaneousTurnBuffer();
        m_StashGameDataService = new StashGameDataService();
        // The requested player starts as the game info's current player.
        m_RequestedPlayerToPlay = new RequestedPlayerService { PlayerID = GameInfo.CurrentPlayerLocalId };
        m_OnlineSynchronizationService = new OnlineSynchronizationService{ IsActionSynchronized = true, IsGameStateSynchronized = true };
    }

    IEnumerator Start()
    {
        // SetupGameVariantStartData and QuitGame_Async read this game back through
        // GameManager.Instance.Game, so it must be registered first.
        LorvaTor.MonoSingleton<GameManager>.Instance.SetCurrentGame(this);
        InitializeServices();
        // A tutorial starts once the game is current, before its game data are created.
        if (GameInfo.LocalGameSave != null && GameInfo.LocalGameSave.IsTutorial)
        {
            TM_TutorialManager.Instance.StartTutorial();
        }
        // An offline game that does not come from a save gets its save here.
        if (!GameInfo.IsOnline && GameInfo.LocalGameSave == null)
        {
            SaveGameManager.Instance.GetLocalGame(GameInfo);
        }
        PlayerLogger = new PlayerLoggerController();
        // The scene load's callback hides the menu screens after this first frame; the HUD comes after it.
        yield return null;
        // The callback runs only after every initialization step has finished.
        InitializationCoroutine = StartCoroutine(InitializeGameCoroutine(() =>
        {
            HideLoadingScreen();
            StartNewGame.Raise();
        }));
    }

    void OnDestroy()
    {

        // A null field means initialization finished, so there is nothing to stop.
        if (InitializationCoroutine != null)
        {
            StopCoroutine(InitializationCoroutine);
            StopGameMusic();
        }

    }

    public void Update()
    {
        if (InitializationComplete)
        {
            GameFlow.Update();
        }
    }

    void OnApplicationFocus(bool aFocus)
    {
        if (aFocus)
        {
            // Example: focus gained at 10 s and lost at 25 s adds 15 to the total.
            m_GainedFocusStartTime = Time.time;
        }
        else
        {
            m_GameTotalTime += Time.time - m_GainedFocusStartTime;
        }
    }

    IEnumerator InitializeGameCoroutine(System.Action aCallback)
    {
        TorsaNix.Utils.AsmoLogger.Info("Game Initialization", "InitializeGameCoroutine");

        // The generation order comes from the game state's next players and is set before any game
        // data exists.
        GameInfo.SetGenerationOrder(GameInfo.GameState.Base.NextPlayers);

        // Game data must exist before the HUD and the board, because the board is initialized from
        // GameData.BoardData.
        CreateGameData();

        //New HUD logic part
        HUDScreenInitInfo screenInitInfo = new HUDScreenInitInfo { Game = this, GameDataSet = LorvaTor.MonoSingleton<GameManager>.Instance.DataSet };
        HUD = ScreenManager.Instance.ShowScreen(EScreen.HUDScreen, "", screenInitInfo) as HUDScreen;
        // The coroutine resumes only when what Board.Initialize returns completes.
        yield return Board.Initialize(GameData.BoardData);

        TorsaNix.Utils.AsmoLogger.Info("Game Initialization", "Board Initialized");

        var players = GameInfo.GetPlayersLocalIDs();
        for (int idx = 0; idx < players.Count; ++idx)
        {
            int id = players[idx];
            // Each player's Begin receives this game.
            GameInfo.GetPlayerWithLocalId(id).Begin(this);
        }

        ScoreManager = new ScoreManager(this);

        m_GameActionEventPlayer = new GameActionEventPlayer(this);



        // InitializationComplete is set only after GameFlow.Initialize, so Update cannot reach an
        // uninitialized flow.
        GameFlow.Initialize(this);
        InitializationComplete = true;
        InitializationCoroutine = null;

        if (aCallback != null)
        {
            aCallback();
        }

    }

    public void ForceSetGameData(TM_GameData aGameData)
    {
        GameData.Copy(aGameData);
    }

    private void CreateGameData()
    {

        GameData = new TM_GameData(LorvaTor.MonoSingleton<GameManager>.Instance.DataSet, GameInfo);
        SetupGameVariantStartData();

        if (OnCreateGameData != null)
        {
            OnCreateGameData();
        }

        // Copies the variant's list, so adding the Prelude deck leaves GameVariantInfo unchanged.
        var decksUsed = new System.Collections.Generic.List<ECardDeckId>(GameInfo.GameVariantInfo.CardDecksUsed);

        if (GameInfo.ExtensionActionCards.Contains(EGameExtension.Prelude))
        {
            decksUsed.Add(ECardDeckId.PreludeDeck);
        }

        GameData.SetActionCards(LorvaTor.MonoSingleton<GameManager>.Instance.DeckMap.GetUsedDecks(decksUsed), GameInfo.GameVariantInfo.CardsToAvoidInDeck);

        var decksCorporationsUsed = new System.Collections.Generic.List<ECorporationDeckId>(GameInfo.GameVariantInfo.CorporationDecksUsed);

        if (GameInfo.ExtensionCorporationCards.Contains(EGameExtension.Prelude))
        {
            decksCorporationsUsed.Add(ECorporationDeckId.PreludeCorporation);
        }

        // The beginner corporation deck is passed when the draw type is above zero; otherwise None
        // is passed.
        GameData.SetCorporations(LorvaTor.MonoSingleton<GameManager>.Instance.DeckMap.GetUsedCorporationDecks(decksCorporationsUsed), (GameInfo.CorporationCardsDrawType > 0) ? ECorporationDeckId.BeginnerCorporation : ECorporationDeckId.None);

        // Prelude cards are dealt if the prelude phase is on or Prelude is among the corporation
        // extensions, which is a different check from the action-deck one above.
        bool isUsingPrelude = GameInfo.UsePreludePhase || GameInfo.ExtensionCorporationCards.Contains(EGameExtension.Prelude);
        if (isUsingPrelude)
        {
            var decksPreludeUsed = new System.Collections.Generic.List<EPreludeCardDeckId> { EPreludeCardDeckId.PreludeDeck };
            GameData.SetPreludeCards(LorvaTor.MonoSingleton<GameManager>.Instance.DeckMap.GetUsedPreludeDecks(decksPreludeUsed));
        }

        if (OnCreateGameDataComplete != null)
        {
            OnCreateGameDataComplete();
        }

    }

    private void SetupGameVariantStartData()
    {
        foreach(var playerBoardItem in GameData.PlayerBoardData)
        {
            // Every player board receives the variant's starting terraforming rating and initial
            // production level.
            playerBoardItem.Value.SetTerraformingRating(LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameInfo.GameVariantInfo.StartingTerraformingRating);
            playerBoardItem.Value.ResourceBank.SetAllStartingProductionResourceValue(LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameInfo.GameVariantInfo.InitialProductionLevel);
        }
    }

    private void StartGameMusic()
    {
        TorsaNix.Utils.AsmoLogger.Info("Game Initialization", "StartGameMusic");
        LorvaTor.Audio.AudioInterface.PlayMusic("Music_Game");
    }

    private void StopGameMusic()
    {
        LorvaTor.Audio.AudioInterface.StopMusic(2f);
    }

    public void QuitGame(bool aIsForfeit, EScreen aScreenToGoTo = EScreen.BackgroundScreen, Action aAfterQuitCallback = null)
    {
        // The quit runs as a coroutine on this component, so it can wait frames for
        // synchronization.
        StartCoroutine(QuitGame_Async(aIsForfeit, aScreenToGoTo, aAfterQuitCallback));
    }

    public void QuitGameIfHasAnErrorAtLoad(bool condition, string module, string message)
    {
        // Only logs unless the condition holds. A quit with an error popup happens only while the
        // game is reloading.
        if (condition)
        {
            TorsaNix.Utils.AsmoLogger.Error(module, message);
            if (GameFlow.IsReloadingGame)
            {
                QuitGame(false);
                GenericPopup.Show(EGenericPopupPreset.YesOnly, LocalizationInterface.GetLocalizedText("Popup/errorLoadingGame"), null);
            }
        }
    }

    public IEnumerator QuitGame_Async(bool aIsForfeit, EScreen aScreenToGoTo = EScreen.BackgroundScreen, Action aAfterQuitCallback = null)
    {
        if (OnBeforeGameLeft != null)
        {
            OnBeforeGameLeft();
        }

        //Yes it's a special edge case you ask?
        if
            (
                !aIsForfeit
                && LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameInfo.IsOnline
                && GameFlow.CurrentState is RequestGameActionEventState
                && LorvaTor.MonoSingleton<GameManager>.Instance.Game.GetEventProvider().CurrentEvent != null
                && LorvaTor.MonoSingleton<GameManager>.Instance.Game.GetEventProvider().CurrentEvent is RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent 
                && (LorvaTor.MonoSingleton<GameManager>.Instance.Game.GetEventProvider().CurrentEvent as RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent).ActionHasBeenHandled
             )
        {
            // Online, and not forfeiting, with a handled game action still pending: the flow is
            // stepped frame by frame until the action is synchronized, before it is stopped.
            OnlineSynchronizationService SyncService = GetOnlineSynchronization();
            while (!SyncService.IsActionSynchronized)
            {
                yield return null;
                GameFlow.Update();
            }
        }

        // The flow stops before analytics, server calls and scene teardown.
        GameFlow.Stop();

        string wayOut = aIsForfeit ? "resign" : "quit";

        // A forfeit reports defeat; a plain quit reports no result.
        TorsaNix.Analytics.MATCH_STOP.player_result? playerResult = aIsForfeit ? TorsaNix.Analytics.MATCH_STOP.player_result.defeat : default(TorsaNix.Analytics.MATCH_STOP.player_result?);
        // GetMyRank can trigger score calculation, and with it achievement unlocking, if scores
        // were not computed yet.
        TM_AmplitudeManager.Instance.LogMatchStopEvent(wayOut, LorvaTor.MonoSingleton<GameManager>.Instance.Game.ScoreManager.GetMyRank(), playerResult);
        TM_AmplitudeManager.Instance.LogTableStopEvent(wayOut, null);

        if (LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameInfo.IsOnline)
        {

            if (aIsForfeit)
            {
                AsmodeeManager.Instance.ServerConnectionHandler.ForfeitGame();
                // The forfeited game's ID is added to the ignore list after the server is told.
                ApplicationManager.Instance.AddGameToIgnore(LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameInfo.GameID);
            }
            else
            {
                // The leave call is passed the authenticated flag.
                bool enterLobby = AsmodeeManager.Instance.IsAuthenticated;
                // The authenticated flag is read at quit time.
                AsmodeeManager.Instance.ServerConnectionHandler.LeaveGame(enterLobby);
            }
        }
        else if (aIsForfeit)
        {
            // An offline forfeit deletes the local save; an offline plain quit keeps it.
            SaveGameManager.Instance.RemoveLocalGame(GameInfo.LocalGameSave);
        }


        //do at end
        if (OnGameLeft != null)
        {
            OnGameLeft();
        }

        // The reset comes after OnGameLeft, so its handlers still see the game info.
        AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.Reset();
        LorvaTor.MonoSingleton<GameManager>.Instance.EndCurrentGame();

        ScreenManager.Instance.HideAllScreens();
        SceneManager.Instance.UnloadScene(EScene.Gamescene);

        // Enum.IsDefined rejects values that are not EScreen members, and no screen is shown for
        // them.
        if (Enum.IsDefined(typeof(EScreen), aScreenToGoTo))
        {
            ScreenManager.Instance.ShowScreen(aScreenToGoTo);
        }

        if (aAfterQuitCallback != null)
        {
            aAfterQuitCallback();
        }


    }

    public IEnumerator QuitGameAfterDelay_Async(float seconds, bool aIsForfeit, EScreen aScreenToGoTo = EScreen.BackgroundScreen, Action aAfterQuitCallback = null)
    {
        // WaitForSeconds uses scaled time, so a changed Time.timeScale changes the real delay.
        yield return new WaitForSeconds(seconds);
        yield return QuitGame_Async(aIsForfeit, aScreenToGoTo, aAfterQuitCallback);
    }

    public void QuitGameAfterDelay(float seconds, bool aIsForfeit, EScreen aScreenToGoTo = EScreen.BackgroundScreen, Action aAfterQuitCallback = null)
    {
        StartCoroutine(QuitGameAfterDelay_Async(seconds, aIsForfeit, aScreenToGoTo, aAfterQuitCallback));
    }

    private void HideLoadingScreen()
    {
        TorsaNix.Utils.AsmoLogger.Info("Game Initialization", "Attempting to Hide Loading Screen");
        StartGameMusic();

        // The first Hellas game asks about the tutorial once; the setting stops later prompts.
        if (GameData.BoardData.BoardType == EBoardType.Hellas && !ApplicationManager.Instance.Configuration.Settings.HellasDone)
        {
            FirstTimeUserExperience.AskForTutorialHellas();
            ApplicationManager.Instance.Configuration.Settings.HellasDone = true;
        }

        if (GameData.BoardData.BoardType == EBoardType.Elysium && !ApplicationManager.Instance.Configuration.Settings.ElysiumDone)
        {
            FirstTimeUserExperience.AskForTutorialElysium();
            ApplicationManager.Instance.Configuration.Settings.ElysiumDone = true;
        }
    }

    #endregion //Private_Methods





    #region Game_API_Methods

    public int GetPlayerConversionCost(int aPlayerLocalID, EResourceType aResourceType)
    {
        TM_PlayerBoardData playerBoardData = GameData.GetPlayerBoardData(aPlayerLocalID);
        // Cost is the base conversion quantity minus the player's discount. Example: base 8 with
        // discount 1 gives 7.
        return LorvaTor.MonoSingleton<GameManager>.Instance.DataSet.ConversionDataSet.GetConversionQuantityByResourceType(aResourceType) - playerBoardData.PassiveValues.ConversionDiscounts[aResourceType];
    }

    public int GetPlayerConversionCost(TM_Player aPlayer, EResourceType aResourceType)
    {
        var playerLocalID = GameInfo.GetLocalIDWithPlayer(aPlayer);
        return GetPlayerConversionCost(playerLocalID, aResourceType);
    }


    public int GetPlayerResourceToMegaCreditRate(int playerLocalID, EResourceType resourceType)
    {
        TM_PassiveValues passiveValues = GameData.GetPlayerBoardData(playerLocalID).PassiveValues;
        int baseConversionRate = LorvaTor.MonoSingleton<GameManager>.Instance.DataSet.ConversionDataSet.GetMegaCreditConversionByResourceType(resourceType);
        int additionalMCRate = passiveValues.GetResourceBonusValue(resourceType);
        // Example: a base rate of 2 plus a bonus of 1 gives 3, so 4 units are worth 12 through
        // GetPlayerResourceToMegaCreditValue.
        return baseConversionRate + additionalMCRate;
    }

    public int GetPlayerResourceToMegaCreditValue(int playerLocalID, EResourceType resourceType, int resourceQuantity)
    {
        int rate = GetPlayerResourceToMegaCreditRate(playerLocalID, resourceType);
        return resourceQuantity * rate;
    }

    public void ResetAllPlayerActionCachedValues()
    {
        System.Collections.Generic.List<int> playerIDs = GameInfo.GetPlayersLocalIDs();

        // The loop indexes players, not cards, despite the variable name.
        for (int iCardID = 0; iCardID < playerIDs.Count; ++iCardID)
        {
            int playerID = playerIDs[iCardID];
            GameData.PlayerBoardData[playerID].PlayerActionBank.ResetAllActionCachedValues();
        }
    }

    public float GetGameTime()
    {
        // With no focus loss recorded yet, the total becomes the current Time.time. Example: at
        // 120 s it returns 120, and keeps returning that until focus changes.
        if (m_GameTotalTime <= 0)
        {
            m_GameTotalTime = Time.time;
        }
        return m_GameTotalTime;
    }

    public TM_StateMachine GetCurrentStateMachine()
    {
        // The state machine is looked up by GameInfo.CurrentStateMachineID on every call, so the
        // state lookups below follow the current ID.
        return LorvaTor.MonoSingleton<GameManager>.Instance.DataSet.StateMachineDataSet.GetStateMachine(GameInfo.CurrentStateMachineID);
    }

    public GameActionEventPlayer GetGameActionEventPlayer()
    {
        return m_GameActionEventPlayer;
    }

    public RandomGeneratorService GetRandomGeneratorService()
    {
        return m_RandomService;
    }

    public TM_EventHistory GetEventHistory()
    {
        return m_EventHistory;
    }

    public TM_EventProvider GetEventProvider()
    {
        return m_EventProvider;
    }

    public SimultaneousTurnBuffer GetSimultaneousTurnBuffer()
    {
        return m_SimultaneousTurnBuffer;
    }

    public StashGameDataService GetStashGameDataService()
    {
        return m_StashGameDataService;
    }

    public RequestedPlayerService GetRequestedPlayerToPlay()
    {
        return m_RequestedPlayerToPlay;
    }

    public TM_Game GetCurrentGame()
    {
        return this;
    }

    public ServerConnectionHandler GetServerConnectionHandler()
    {
        return AsmodeeManager.Instance.ServerConnectionHandler;
    }

    public OnlineSynchronizationService GetOnlineSynchronization()
    {
        return m_OnlineSynchronizationService;
    }

    #endregion //GameAPIMethods


    #region State_Machine_Methods

    public TState GetState<TState>() where TState : class, IState
    {
        // Resolved through the current state machine at call time, never cached.
        return GetCurrentStateMachine().GetState<TState>();
    }

    public TState GetState<TState>(Func<TState, bool> aPredicate) where TState : class, IState
    {
        return GetCurrentStateMachine().GetState<TState>(aPredicate);
    }

    public TCondition GetCondition<TCondition>() where TCondition : USerializableCondition
    {
        return GetCurrentStateMachine().GetCondition<TCondition>();
    }
    #endregion //State Machine Methods
}
