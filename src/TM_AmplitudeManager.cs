/*
 * Turns game, lobby, table, tutorial and settings activity into analytics events sent through
 * AnalyticsEvents. Initialize subscribes to screen, lobby and server-statistics notifications,
 * whose handlers fill the shared _lobbyStats struct and set one received flag per source. A lobby
 * start request only sets a pending flag, and Update sends it once all three sources have
 * reported, so start and stop events carry real counts. Match and table events read the current
 * game's info and configuration, and each catches and logs any exception from gathering or
 * sending. The public settings and tutorial handlers take loosely typed sender and argument
 * objects and cast them before logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Plugin.Manager.Persistence;
using TorsaNix.Analytics;
using TorsaNix.Foundation;
using TorsaNix.Network.ScalableServer;
using static TorsaNix.Network.ScalableServer.GeneralWorkflow;
using TorsaNix.Utils;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.ScreenModule;
using LorvaTor.TutorialModule;
using LorvaTor.Variables;
using UnityEngine;

/// <summary>
/// Manager that sends data to Amplitude
/// </summary>
public class TM_AmplitudeManager : MonoSingleton<TM_AmplitudeManager>
{
    /// <summary>
    /// Snapshot of lobby and server counts, filled by the three update handlers and sent, in field
    /// order, as the six count arguments of both lobby start and lobby stop events.
    /// </summary>
    public struct LobbyStats
    {
        /// <summary>
        /// Set from the server statistics' connectedPlayers.
        /// </summary>
        public int onlinePlayerCountConnected;
        /// <summary>
        /// Set to the size of the last lobby players list.
        /// </summary>
        public int onlinePlayerCountLobbyOrTable;
        /// <summary>
        /// Sum of player counts over all games in the last lobby games list.
        /// </summary>
        public int onlinePlayerCountTable;
        /// <summary>
        /// Set from the server statistics' players.
        /// </summary>
        public int onlinePlayerCountMatch;
        /// <summary>
        /// Number of games in the last lobby games list.
        /// </summary>
        public int onlineOpenTableCount;
        /// <summary>
        /// Set from the server statistics' hostedGames.
        /// </summary>
        public int onlineOngoingMatchCount;
    }

    /// <summary>
    /// Module tag passed to the exception logger by every catch block in this class.
    /// </summary>
    private const string _kModuleName = "AnalyticsEvents";

    /// <summary>
    /// Written by the lobby and server handlers and read when lobby start and stop events are sent;
    /// nothing resets it, so values persist from one lobby visit to the next.
    /// </summary>
    private LobbyStats _lobbyStats;
    /// <summary>
    /// Each flag becomes true on the first update from its source and is never cleared, so once all
    /// three are set, lobby events can be sent at once.
    /// </summary>
    private bool _didReceiveLobbyGamesUpdated;
    private bool _didReceiveLobbyPlayersUpdated;
    private bool _didReceiveServerStatistics;
    /// <summary>
    /// Pending start request set by LogLobbyStartEvent; cleared when Update sends the event or when
    /// LogLobbyStopEvent runs.
    /// </summary>
    private bool _shouldLogLobbyStartEvent;

    /// <summary>
    /// Must be called to start receiving lobby and screen data; calling it twice would attach each
    /// handler twice and double every screen display event.
    /// </summary>
    public void Initialize()
    {
        AttachListeners();
    }

    private void OnDestroy()
    {
        // Unsubscribes first so the managers this object listens to stop calling into a destroyed
        // component.
        DetachListeners();
        base.OnDestroy();
    }

    /// <summary>
    /// Polls every frame for a pending lobby start; the event waits until the three data sources
    /// have each reported at least once, then goes out with the counts held at that moment.
    /// </summary>
    private void Update()
    {
        if(_shouldLogLobbyStartEvent && CanLogLobbyStartStopEvents)
        {
            // Cleared before sending so each request is logged once.
            _shouldLogLobbyStartEvent = false;

            AnalyticsEvents.LogLobbyStartEvent(
                _lobbyStats.onlinePlayerCountConnected,
                _lobbyStats.onlinePlayerCountLobbyOrTable,
                _lobbyStats.onlinePlayerCountTable,
                _lobbyStats.onlinePlayerCountMatch,
                _lobbyStats.onlineOpenTableCount,
                _lobbyStats.onlineOngoingMatchCount);
        }
    }

    private void AttachListeners()
    {
        ScreenManager.Instance.OnScreenShown += LogScreenDisplay;

        // The same workflow instances are used in DetachListeners to remove these handlers.
        LobbyWorkflow lobbyWorkflow = CoreApplication.Instance.ScalableServerManager.LobbyWorkflow;
        lobbyWorkflow.LobbyGamesUpdated += LobbyGamesUpdated;
        lobbyWorkflow.LobbyPlayersUpdated += LobbyPlayersUpdated;

        CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.ServerStatisticsDidChange += ServerStatisticsDidChange;
    }

    private void DetachListeners()
    {
        // The screen manager may already be gone at teardown, so its handler is removed only when
        // an instance exists.
        if(ScreenManager.IsInstantiated)
        {
            ScreenManager.Instance.OnScreenShown -= LogScreenDisplay;
        }

        // While the application is quitting, the lobby and server handlers are left attached
        // instead of reaching into CoreApplication.
        if(CoreApplication.IsQuitting)
        {
            return;
        }

        LobbyWorkflow lobbyWorkflow = CoreApplication.Instance.ScalableServerManager.LobbyWorkflow;
        lobbyWorkflow.LobbyGamesUpdated -= LobbyGamesUpdated;
        lobbyWorkflow.LobbyPlayersUpdated -= LobbyPlayersUpdated;

        CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.ServerStatisticsDidChange -= ServerStatisticsDidChange;
    }

    /// <summary>
    /// Logs the step that just ended; then, when the change belongs to the current tutorial and
    /// there is no next step, also logs a match stop with reason match_completed, the local rank
    /// and a victory result.
    /// </summary>
    public void OnTutorialStepChange(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        // A sender or argument of the wrong type makes the handler return silently.
        TutorialBehaviour tutorialBehaviour = aSender as TutorialBehaviour;
        if (tutorialBehaviour == null)
        {
            return;
        }
        TutorialStepChangeEventArgs stepChangeEventArgs = aArgs as TutorialStepChangeEventArgs;
        if (stepChangeEventArgs == null)
        {
            return;
        }

        // The cast gives null when the tutorial data is not a TM_Tutorial, and LogEndTutorialStep
        // then returns without logging.
        LogEndTutorialStep(tutorialBehaviour.Data as TM_Tutorial, stepChangeEventArgs);

        if (tutorialBehaviour.Data == TM_TutorialManager.Instance.CurrentTutorial && stepChangeEventArgs.NextStep == null)
        {
            LogMatchStopEvent("match_completed", MonoSingleton<GameManager>.Instance.Game.ScoreManager.GetMyRank(), MATCH_STOP.player_result.victory);
        }
    }

    /// <summary>
    /// Logs the slider's old and new volume as strings under the sound key; a missing or wrongly
    /// typed argument only writes an error.
    /// </summary>
    public void OnSoundVolumeChangeWhenRelease(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        SliderSettingsChangedArgs sliderArgs = aArgs as SliderSettingsChangedArgs;
        if (sliderArgs == null)
        {
            Debug.LogError("Arguments sent were null or were unable to casted to SliderSettingsChangedArgs!");
            return;
        }

        float oldVolume = sliderArgs.OldValue;
        float newVolume = sliderArgs.NewValue;

        // float.ToString uses the current culture, so 0.5 may be sent as 0,5 on systems with a
        // comma decimal separator.
        AnalyticsEvents.LogSettingChangeEvent("sound", oldVolume.ToString(), newVolume.ToString());
    }

    /// <summary>
    /// Same as the sound handler, but under the music key.
    /// </summary>
    public void OnMusicVolumeChangeWhenRelease(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        SliderSettingsChangedArgs sliderArgs = aArgs as SliderSettingsChangedArgs;
        if (sliderArgs == null)
        {
            Debug.LogError("Arguments sent were null or were unable to casted to SliderSettingsChangedArgs!");
            return;
        }

        float oldVolume = sliderArgs.OldValue;
        float newVolume = sliderArgs.NewValue;

        AnalyticsEvents.LogSettingChangeEvent("music", oldVolume.ToString(), newVolume.ToString());
    }

    /// <summary>
    /// Logs under confirmation_pop_up with both values inverted: an OldValue of false and a
    /// NewValue of true are sent as True and False.
    /// </summary>
    public void OnDisableConfirmChange(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        ToggleSettingsChangedArgs toggleArgs = aArgs as ToggleSettingsChangedArgs;
        if (toggleArgs == null)
        {
            Debug.LogError("Arguments sent were null or were unable to casted to ToggleSettingsChangedArgs!");
            return;
        }

        //Note: instead of the inverse boolean we usually display to the user
        //we send like with the other events here
        bool oldConfirm = toggleArgs.OldValue;
        bool newConfirm = toggleArgs.NewValue;

        AnalyticsEvents.LogSettingChangeEvent("confirmation_pop_up", (!oldConfirm).ToString(), (!newConfirm).ToString());
    }

    /// <summary>
    /// Sends the toggle values unchanged as True or False strings.
    /// </summary>
    public void OnAutomaticallyEndTurnChange(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        ToggleSettingsChangedArgs toggleArgs = aArgs as ToggleSettingsChangedArgs;
        if (toggleArgs == null)
        {
            Debug.LogError("Arguments sent were null or were unable to casted to ToggleSettingsChangedArgs!");
            return;
        }

        bool oldToggleValue = toggleArgs.OldValue;
        bool newToggleValue = toggleArgs.NewValue;

        AnalyticsEvents.LogSettingChangeEvent("automatic_end_turn", oldToggleValue.ToString(), newToggleValue.ToString());
    }

    /// <summary>
    /// Logs the toggle values unchanged under the planet_motion key.
    /// </summary>
    public void OnEnablePlanetShiftChange(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        ToggleSettingsChangedArgs toggleArgs = aArgs as ToggleSettingsChangedArgs;
        if (toggleArgs == null)
        {
            Debug.LogError("Arguments sent were null or were unable to casted to ToggleSettingsChangedArgs!");
            return;
        }

        bool oldShift = toggleArgs.OldValue;
        bool newShift = toggleArgs.NewValue;

        AnalyticsEvents.LogSettingChangeEvent("planet_motion", oldShift.ToString(), newShift.ToString());
    }

    /// <summary>
    /// Sends the asset names of the old and new speed variables, not numeric speeds.
    /// </summary>
    public void OnAnimationSpeedChange(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        AnimationSpeedSettingsChangedArgs animSpeedArgs = aArgs as AnimationSpeedSettingsChangedArgs;
        if (animSpeedArgs == null)
        {
            Debug.LogError("Arguments sent were null or were unable to casted to AnimationSpeedSettingsChangedArgs!");
            return;
        }

        AnimationSpeedVariable oldSpeed = animSpeedArgs.OldValue;
        AnimationSpeedVariable newSpeed = animSpeedArgs.NewValue;

        AnalyticsEvents.LogSettingChangeEvent("animation_speed", oldSpeed.name, newSpeed.name);
    }

    /// <summary>
    /// The navigation action is ignored; only the screen enum name is sent.
    /// </summary>
    public void LogScreenDisplay(EScreen aScreen, string aNavAction)
    {
        AnalyticsEvents.LogScreenDisplayEvent(aScreen.ToString());
    }

    /* Match */
    public void LogMatchStartEvent()
    {
        // Gathers the current game's mode, board, extensions, player counts, launch method and
        // configuration; any exception while gathering or sending is logged and not rethrown.
        try
        {
            // Online games use the server game ID, local games the local save ID.
            string matchSessionId = GetMatchSessionId(MonoSingleton<GameManager>.Instance.Game.GameInfo.IsOnline);
            // Table ID, random matchmaking, spectate and solo fields are sent as fixed null or
            // false values.
            string tableId = null;
            string gameMode = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetGameMode();
            string mapType = MonoSingleton<GameManager>.Instance.Game.GameInfo.BoardType.ToString();

            List<string> extensionsList = new List<string>();
            bool hasPreludeContent = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetGameInfoData().HasPreludeExtensionContent;
            // Any board type other than the one compared here counts as having that extension's
            // content.
            bool hasHellasContent = MonoSingleton<GameManager>.Instance.Game.GameInfo.BoardType != EBoardType.Tharsis;
            if(hasPreludeContent)
            {
                extensionsList.Add(EGameExtension.Prelude.ToString());
            }

            if(hasHellasContent)
            {
                extensionsList.Add(EGameExtension.Hellas.ToString());
            }

            int playerCountHuman = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerCountHuman();
            int playerCountAi = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerCountAI();
            int playerOrder = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerPlayOrder();
            string launchTypeString = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo.LaunchMethod.ToString();
            bool isOnlineGame = MonoSingleton<GameManager>.Instance.Game.GameInfo.IsOnline;
            // Only an offline game can count as a tutorial, because the local save is checked only
            // when IsOnline is false.
            bool isTutorialGame = !MonoSingleton<GameManager>.Instance.Game.GameInfo.IsOnline && MonoSingleton<GameManager>.Instance.Game.GameInfo.LocalGameSave.IsTutorial;
            // Stays null when the game has no AI players.
            string highestAiLevel = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerCountAI() > 0 ? MonoSingleton<GameManager>.Instance.Game.GameInfo.GetHighestAILevel() : null;

            com.zenmerix.async.GameConfiguration gameConfig = MonoSingleton<GameManager>.Instance.Game.GameInfo.GameConfiguration;
            // Without a game configuration the decoded data stays null, and every
            // configuration-based value below becomes null.
            GameConfigurationData gameConfigData = gameConfig != null ? ByteConverter.ByteArrayToObject<GameConfigurationData>(gameConfig.Data.ToByteArray()) : null;

            int? timeout = gameConfig?.Timeout;
            bool? isAsyncGame = gameConfig != null ? (bool?)MonoSingleton<GameManager>.Instance.Game.GameInfo.IsAsynchronousGame() : null;
            // Counts as private if either the configuration's Private flag or the decoded
            // invitation flag is set.
            bool? isPrivate = gameConfig != null ? (gameConfig.Private || gameConfigData.IsInvitationGame) : (bool?)null;
            bool ? isRanked = gameConfig != null ? (bool?)gameConfig.Rated : null;
            bool isRandom = false;
            MATCH_START.obs_access? spectateAccess = null;
            bool? spectateActive = null;
            bool? isSoloMode = null;
            Dictionary<string, object> commonData = GetCommonMatchEventAttributes();
            AnalyticsEvents.LogMatchStartEvent(matchSessionId, tableId, gameMode, mapType, 
                extensionsList.ToArray(), playerCountHuman, playerCountAi, playerOrder, launchTypeString,
                timeout, highestAiLevel, isOnlineGame, isTutorialGame, isAsyncGame, isPrivate, isRanked, 
                isRandom, spectateAccess, spectateActive, isSoloMode, commonData);
        }
        catch(Exception ex)
        {
            AsmoLogger.LogException(ex, _kModuleName, AsmoLogger.Severity.Error);
        }
    }

    public void LogMatchStopEvent(string endReason, int playerRank, MATCH_STOP.player_result? playerResult = null, PlayerScoreData playerScoreData = null)
    {
        // Returns early when the application singleton is absent or no match analytics context is
        // registered.
        if(!CoreApplication.HasInstance || !CoreApplication.Instance.AnalyticsManager.HasContext<MatchAnalyticsContext>())
        {
            return;
        }

        try
        {
            Dictionary<string, object> commonAttributes = GetCommonMatchEventAttributes();
            // The common attributes are extended with the rank, the optional result and one score
            // entry per score type.
            commonAttributes.Add("player_rank", playerRank);

            if(playerResult != null)
            {
                commonAttributes.Add("player_result", playerResult);
            }

            // Adds one player_score_<type> key per EScoreType value; for types A and B that is
            // player_score_A and player_score_B, each holding the score as a string, or the text
            // null when no score data was given.
            foreach(EScoreType scoreType in Enum.GetValues(typeof(EScoreType)))
            {
                //It can be null if the game isn't finished
                if(playerScoreData != null)
                {
                    commonAttributes.Add("player_score_" + scoreType.ToString(), playerScoreData.GetScorePerType(scoreType).ToString());
                }
                else
                {
                    commonAttributes.Add("player_score_" + scoreType.ToString(), "null");
                }
            }

            AnalyticsEvents.LogMatchStopEvent(
                MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerCountHuman(), 
                MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerCountAI(), 
                endReason, 
                playerResult, 
                MonoSingleton<GameManager>.Instance.Game.GameData.GenerationLevel, 
                commonAttributes);
        }
        catch(Exception ex)
        {
            AsmoLogger.LogException(ex, _kModuleName, AsmoLogger.Severity.Error);
        }
    }

    private Dictionary<string, object> GetCommonMatchEventAttributes()
    {
        // A new dictionary is built on each call so callers can add their own keys; it holds the
        // corporate era flag, the draft flag and the local human player's corporation name.
        Dictionary<string, object> commonAttributes = new Dictionary<string, object>()
        {
            { "corporate_era_activated", MonoSingleton<GameManager>.Instance.Game.GameInfo.GameVariantInfo.VariantType == EGameVariant.CorporateEra },
            { "is_draft_mode", MonoSingleton<GameManager>.Instance.Game.GameInfo.IsDraftVariantGame() }
        };

        int localPlayerId = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetLocalHumanPlayerLocalId();
        TM_PlayerBoardData localPlayerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(localPlayerId);

        commonAttributes.Add("player_faction", localPlayerBoardData.Corporation.ToString());

        return commonAttributes;
    }
    /* */

    /* Lobby */
    private bool CanLogLobbyStartStopEvents
    {
        get
        {
            // All three lobby sources must have reported at least once.
            return _didReceiveLobbyGamesUpdated && _didReceiveLobbyPlayersUpdated && _didReceiveServerStatistics;
        }
    }

    /// <summary>
    /// Only marks the start as pending; Update sends it once data is available.
    /// </summary>
    public void LogLobbyStartEvent()
    {
        //Amplitude documentation states that these events should not taken into account for our stats
        //https://help.amplitude.com/hc/en-us/articles/115001425468-Server+downtime-service-changes

        _shouldLogLobbyStartEvent = true;
    }

    public void LogLobbyStopEvent(string endReason)
    {
        // A lobby stop is logged only while authenticated, but the pending start is cleared in
        // every case.
        if (CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.AuthenticationState == AuthenticationState.Authenticated)
        {
            // With complete data, the stop carries the current counts.
            if (CanLogLobbyStartStopEvents)
            {
                AnalyticsEvents.LogLobbyStopEvent(
                    _lobbyStats.onlinePlayerCountConnected,
                    _lobbyStats.onlinePlayerCountLobbyOrTable,
                    _lobbyStats.onlinePlayerCountTable,
                    _lobbyStats.onlinePlayerCountMatch,
                    _lobbyStats.onlineOpenTableCount,
                    _lobbyStats.onlineOngoingMatchCount,
                    endReason);
            }
            else
            {
                //If it's still true, means we didn't output the lobby start event, so just
                //do it before sending the lobby stop event.
                if (_shouldLogLobbyStartEvent)
                {
                    // Start and stop go out back to back with null counts, so the stop still has a
                    // matching start.
                    AnalyticsEvents.LogLobbyStartEvent(null, null, null, null, null, null);
                    AnalyticsEvents.LogLobbyStopEvent(null, null, null, null, null, null, endReason);
                }
            }
        }
        _shouldLogLobbyStartEvent = false;
    }

    /// <summary>
    /// Example: two games with 3 and 1 players give a table player count of 4 and an open table
    /// count of 2.
    /// </summary>
    private void LobbyGamesUpdated(IList<com.zenmerix.async.GameDetails> lobbyGames)
    {
        int playersInGame = 0;
        foreach (var item in lobbyGames)
        {
            playersInGame += item.Players.Count;
        }

        _lobbyStats.onlinePlayerCountTable = playersInGame;
        _lobbyStats.onlineOpenTableCount = lobbyGames.Count;

        _didReceiveLobbyGamesUpdated = true;
    }

    private void LobbyPlayersUpdated(IList<com.zenmerix.Player> lobbyPlayers)
    {
        // Only the size of the list is kept.
        _lobbyStats.onlinePlayerCountLobbyOrTable = lobbyPlayers.Count;
        _didReceiveLobbyPlayersUpdated = true;
    }

    private void ServerStatisticsDidChange(ServerStatistics? serverStatistics)
    {
        // A null statistics value is ignored and leaves the received flag unchanged.
        if (serverStatistics != null)
        {
            _lobbyStats.onlinePlayerCountConnected = serverStatistics.Value.connectedPlayers;
            _lobbyStats.onlinePlayerCountMatch = serverStatistics.Value.players;
            _lobbyStats.onlineOngoingMatchCount = serverStatistics.Value.hostedGames;

            _didReceiveServerStatistics = true;
        }
    }
    /* */

    /* Table */
    public void LogTableStartEvent(CommonGameDetails aGameDetails = null)
    {
        // When game details are given, the ID, configuration and player counts come from them;
        // otherwise they come from the connection's game info.
        try
        {
            TM_GameInfo gameInfo = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo;
            com.zenmerix.async.GameConfiguration gameConfig = aGameDetails != null ? aGameDetails.Configuration : gameInfo.GameConfiguration;
            GameConfigurationData gameConfigData = gameConfig != null ? ByteConverter.ByteArrayToObject<GameConfigurationData>(gameConfig.Data.ToByteArray()) : null;
            string matchSessionId = aGameDetails != null ? aGameDetails.GameId.ToString() : GetMatchSessionId(true);
            string tableId = null;
            string launchMethod = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo.LaunchMethod.ToString();
            int tableMaxPlayer = gameConfig.MaxPlayers;
            // Players with a positive WWWId count as human and the rest as AI; players with ids
            // 12, 0 and -1 give one human and two AI.
            int playerCountHuman = aGameDetails != null ? aGameDetails.Players.Count(p => p.WWWId > 0) : gameInfo.GetPlayerCountHuman();
            int playerCountAi = aGameDetails != null ? aGameDetails.Players.Count(p => p.WWWId <= 0) : gameInfo.GetPlayerCountAI();
            int? tableTimeLimit = gameConfig?.Timeout;
            bool isAsync = aGameDetails != null ? aGameDetails.Configuration.GameMode == com.zenmerix.async.GameConfiguration.Types.GameMode.Asynchronous : gameInfo.IsAsynchronousGame();
            // The Private flag is used whenever a configuration exists; the decoded invitation
            // flag is consulted only otherwise.
            bool isInvite = gameConfig != null ? gameConfig.Private : gameConfigData.IsInvitationGame;
            bool? isRanked = gameConfig?.Rated;
            bool isRandom = false;
            TABLE_START.obs_access? spectateAccess = null;
            bool? spectateActive = null;
            AnalyticsEvents.LogTableStartEvent(matchSessionId, tableId, launchMethod, tableMaxPlayer, playerCountHuman, playerCountAi, tableTimeLimit, isAsync, 
                                               isInvite, isRanked, isRandom, spectateAccess, spectateActive);
        }
        catch (Exception ex)
        {
            AsmoLogger.LogException(ex, _kModuleName, AsmoLogger.Severity.Error);
        }
    }

    public void LogTableStopEvent(string endReason, CommonGameDetails gameDetails = null)
    {
        // Returns early when there is no table analytics context.
        if(!CoreApplication.HasInstance || !CoreApplication.Instance.AnalyticsManager.HasContext<TableAnalyticsContext>())
        {
            return;
        }

        try
        {
            int tableMaxPlayer = 0;
            int playerCountHuman = 0;
            int playerCountAi = 0;
            bool isOnline = false;

            TM_GameInfo gameInfo = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo;
            // Details take priority over the game info; with neither, isOnline stays false and
            // nothing is sent.
            if(gameDetails != null)
            {
                playerCountHuman = gameDetails.Players.Count(p => p.WWWId > 0);
                playerCountAi = gameDetails.Players.Count(p => p.WWWId <= 0);
                tableMaxPlayer = gameDetails.Configuration.MaxPlayers;
                isOnline = true;
            }
            else if(gameInfo != null)
            {
                playerCountHuman = gameInfo.GetPlayerCountHuman();
                playerCountAi = gameInfo.GetPlayerCountAI();
                // Without a configuration the maximum falls back to humans plus AI, so 2 humans
                // and 1 AI give 3.
                tableMaxPlayer = gameInfo.GameConfiguration != null ? gameInfo.GameConfiguration.MaxPlayers : playerCountHuman + playerCountAi;
                isOnline = gameInfo.IsOnline;
            }

            // Only online tables produce a stop event.
            if(isOnline)
            {
                AnalyticsEvents.LogTableStopEvent(endReason, tableMaxPlayer, playerCountHuman, playerCountAi);
            }
        }
        catch (Exception ex)
        {
            AsmoLogger.LogException(ex, _kModuleName, AsmoLogger.Severity.Error);
        }
    }
    /* */

    /* Tutorial */
    private void LogEndTutorialStep(TM_Tutorial aTutorial, TutorialStepChangeEventArgs aEventArgs)
    {
        // Nothing is logged when there is no previous step.
        if (aTutorial == null || aEventArgs == null || aEventArgs.PreviousStep == null)
        {
            return;
        }

        TM_TutorialStep tutorialStep = aEventArgs.PreviousStep as TM_TutorialStep;

        // The step ID is the previous step's index in the tutorial's list, or -1 if it is absent;
        // index 3 with a step named Intro gives the name 3_Intro.
        int stepId = aTutorial.StepList.IndexOf(tutorialStep);
        string stepName = string.Format("{0}_{1}", stepId, aEventArgs.PreviousStep.Name);
        TUTORIAL_STEP.step_status stepStatus = aEventArgs.IsPreviousStepComplete ? TUTORIAL_STEP.step_status.completed : TUTORIAL_STEP.step_status.failed;
        // Reported as completed when either the user data marks tutorials complete or this
        // tutorial is completed.
        bool tutorialCompleted = ApplicationManager.Instance.Configuration.UserData.IsTutorialComplete ? true : (aTutorial.IsCompleted ? true : false);

        // The first argument is fixed at 1, and the int cast truncates the step time toward zero.
        AnalyticsEvents.LogTutorialStepEvent(1, stepName, stepId, stepStatus, (int)tutorialStep.StepTotalTime, tutorialCompleted);
    }
    /* */

    /* Helper methods */
    public string GetMatchSessionId(bool aIsOnline)
    {
        // Online IDs come from the server connection's game info, offline IDs from the local save.
        if(aIsOnline)
        {
            return MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo.GameID.ToString();
        }

        return MonoSingleton<GameManager>.Instance.Game.GameInfo.LocalGameSave.GameID.ToString();
    }
    /* */
}
