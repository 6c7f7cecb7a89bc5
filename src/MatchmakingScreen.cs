/*
 * Matchmaking screen that shows who is playing and a searching message while a MatchmakingWorker
 * runs, then closes once the server reports a started game. Start subscribes OnGameStarted to the
 * connection handler's GameStartEvent and calls Initialize. Initialize leaves any game still
 * joined and starts the worker with the reset interval. OnDestroy stops the worker and removes the
 * handler again. Pausing the application or pressing back stops the worker and leaves any current
 * game through EndMatchmaking, while a started game only stops the worker.
 * CreateGameWithParameters builds a two-player online game and asks the server to create it.
 */
using TorsaNix.Foundation;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Audio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MatchmakingScreen : BaseScreen
{
    #region Public members

    [SerializeField]
    public TMPro.TextMeshProUGUI PlayingAsText;

    [SerializeField]
    public TMPro.TextMeshProUGUI LoadingText;

    #endregion

    private void Start()
    {
        // The handler is removed in OnDestroy, so the singleton does not keep calling into a
        // destroyed screen.
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameStartEvent += OnGameStarted;

        Initialize();
    }

    private void Update()
    {

    }

    [SerializeField] private float TimeWaitPerReset = 3f;

    [SerializeField] private CanvasGroup CanvasGroup;

    private void OnDestroy()
    {
        if (Worker != null)
        {
            Worker.Stop();
        }

        // The manager singleton may already be gone during teardown, so both it and its handler
        // are checked before unsubscribing.
        if (MonoSingleton<AsmodeeManager>.Instance != null && MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler != null)
        {
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameStartEvent -= OnGameStarted;
        }

        base.OnDestroy();
    }

    private void OnApplicationPause(bool aMinimizeApp)
    {
        // Only the pause transition (true) acts, and resuming does nothing, so the player returns
        // to the background screen rather than to an interrupted search.
        if (aMinimizeApp)
        {
            EndMatchmaking();
            MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.BackgroundScreen);
            MonoSingleton<ScreenManager>.Instance.HideScreen(this, false);
        }
    }

    public void Initialize()
    {
        // A game still joined from an earlier session is left before searching again.
        if (MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.IsInGame)
        {
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.LeaveGame(true);
        }

        // set player name
        string name = TorsaNix.Foundation.CoreApplication.Instance.OAuthGate.UserDetails.LoginName;
        PlayingAsText.text = "[Playing as " + name + "]";

        LoadingText.text = "[Looking For An Opponent]";

        // The worker gets the reset interval, which is 3 seconds unless changed in the inspector.
        Worker.Initialize(TimeWaitPerReset);
    }

    [SerializeField]
    private MatchmakingWorker Worker;

    [SerializeField]
    private Camera Camera;

    private void CreateGameWithParameters(OnlineGameParameters aGameParams)
    {
        var gameInfo         = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo;
        TorsaNix.Utils.AsmoLogger.Info("Online", "Creating game info");

        gameInfo.Reset();
        gameInfo.IsOnline    = true;

        // Two human seats with local ids 1 and 2, both marked absent until players join.
        gameInfo.CreatePlayer(null, 1, EAgentType.Human, TorsaNix.Network.ScalableServer.GameWorkflow.Presence.absent);
        gameInfo.CreatePlayer(null, 2, EAgentType.Human, TorsaNix.Network.ScalableServer.GameWorkflow.Presence.absent);

        var clockIndexList = new List<int> { };

        // Builds the clock order from the player count, so with the two seats above it starts as
        // [1, 2].
        for (int i = 1; i <= gameInfo.GetPlayerCount(); i++)
        {
            clockIndexList.Add(i);
        }

        // With the debug game-setup editor enabled, the order is shuffled only when its cheat asks
        // for it. Otherwise it is always shuffled, with the current millisecond (0 to 999) as the
        // argument.
        if(CoreApplication.Instance.CoreApplicationDelegate.debugToolsParameters?.enableGameSetupEditor == true)
        {
            if (DebugGameSetupCheats.IsPlayerOrderShuffled() == true)
            {
                clockIndexList.Shuffle(DateTime.Now.Millisecond);
            }
        }
        else
        {
            clockIndexList.Shuffle(DateTime.Now.Millisecond);
        }
        TorsaNix.Utils.AsmoLogger.Info("Online", "Send server game create");
        var gameName = LocalizationInterface.GetLocalizedText("Menus/Users_Game");
        // Every "%" in the localized title is replaced by the connected player's name.
        gameName = gameName.Replace("%", MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.Name);

        // A nonzero IsDraftVariantGame picks the draft state machine, and unranked games
        // (IsRankedGame 0) use the beginner corporation.
        gameInfo.CurrentStateMachineID      = (aGameParams.IsDraftVariantGame == 0) ? EStateMachine.OnlineStandard : EStateMachine.OnlineStandardDraft;
        gameInfo.SetExtensionParameters(aGameParams);
        gameInfo.UseBeginnerCorporation     = !Convert.ToBoolean(aGameParams.IsRankedGame);

        // Minimum karma is sent only when UseKarma is set, and minimum rank only for ranked games;
        // otherwise each is 0. For example, an unranked game with UseKarma false sends 0 and 0.
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.CreateGame(
            gameName, clockIndexList, false, aGameParams.UseKarma ? aGameParams.MinimumKarma : 0,
            Convert.ToBoolean(aGameParams.IsRankedGame) ? aGameParams.MinimumRank : 0, Convert.ToBoolean(aGameParams.IsRankedGame),
            aGameParams.GameTime, "", null, false, true);
        TorsaNix.Utils.AsmoLogger.Info("Online", "Managed to create game");
    }

    /// <summary>
    /// Unlike Initialize, which tests IsInGame, this decides whether to leave the game from
    /// CurrentGameDetails being non-null.
    /// </summary>
    public void EndMatchmaking()
    {
        if (Worker != null)
        {
            Worker.Stop();
        }

        //if it still in-game leave game
        if (MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.CurrentGameDetails != null)
        {
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.LeaveGame(true);
        }
    }

    public void OnGameStarted(GameConfigurationData aGameConfigData)
    {
        // Start events that arrive while the handler does not report a started game are ignored.
        if (!MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.IsInGameStarted)
        {
            return;
        }

        // Blocks the back-button transition from here on, since the game is now loading.
        PreventBackButtonTransition = true;

        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo.SetGameInfoByData(aGameConfigData);
        // The configured first player becomes the current local player id.
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo.CurrentPlayerLocalId = aGameConfigData.FirstPlayer;
        LoadingText.text = LocalizationInterface.GetLocalizedText("Menus/LoadingGame");
        if (Worker != null)
        {
            Worker.Stop();
        }

        // Hides the screen without leaving the game, unlike the back path.
        MonoSingleton<ScreenManager>.Instance.HideScreen(this);
    }

    public override bool OnBackButtonClick()
    {
        // Back aborts the search and leaves any joined game before hiding the screen.
        EndMatchmaking();
        MonoSingleton<ScreenManager>.Instance.HideScreen(this);
        return true;
    }
}
