/*
 * Finds or creates an online two-player game. A coroutine requests the lobby's game list every
 * m_TimeWaitPerReset seconds. Each list update either joins the first joinable game or, when this
 * client is neither hosting, joining nor in a game, creates its own game. The flags m_CreatedGame
 * and m_JoinedGame, together with m_FoundGame, are shared by the coroutine, the lobby handler and
 * the join-denied handler. When both clients host, the stored config's Priority decides who leaves
 * to join the other. Initialize subscribes to events and starts polling; Stop removes the lobby
 * handler, and OnDestroy removes the server handlers.
 */
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using com.zenmerix;
using com.zenmerix.@async;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.EltaVio;

public class MatchmakingWorker : MonoBehaviour
{
    private bool m_TimerExpired = false;
    private bool m_CreatedGame = false;
    private bool m_JoinedGame = false;
    private GameDetails m_FoundGame = null;
    private float m_TimeWaitPerReset;
    private GameConfigurationData m_CreatedGameConfig;

    public void Initialize(float aTimeWaitPerReset)
    {
        // Input is in seconds and is passed to WaitForSeconds as is.
        m_TimeWaitPerReset = aTimeWaitPerReset;
        CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyGamesUpdated += LobbyGamesUpdated;
        // Game info is reset and any current game is left, so the not-in-game check in
        // LobbyGamesUpdated can lead to creating a fresh game.
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo.Reset();
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameStartEvent += OnGameStarted;
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.JoinGameDenied += OnJoinGameDenied;

        if (MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.IsInGame)
        {
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.LeaveGame();
        }

        // A coroutine started by its name string can only be stopped by the same name, as Stop
        // does.
        StartCoroutine("ParseAvailableGamesCoroutine");
    }

    public void Stop()
    {
        // Only the lobby handler is removed here; the game-start and join-denied handlers stay
        // until OnDestroy.
        this.StopCoroutine("ParseAvailableGamesCoroutine");
        CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyGamesUpdated -= LobbyGamesUpdated;
    }

    private void OnGameStarted(GameConfigurationData aConfigData)
    {
        if (m_CreatedGame || m_JoinedGame)
        {
            AsmoLogger.Info("Matchmaking", "RECEIVED GAME STARTED EVENT!!");
        }
    }

    private void OnDestroy()
    {
        if (MonoSingleton<AsmodeeManager>.IsInstantiated)
        {
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameStartEvent -= OnGameStarted;
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.JoinGameDenied -= OnJoinGameDenied;
        }
    }

    /// <summary>
    /// Tries only the first joinable game that this client does not skip, then stops scanning.
    /// </summary>
    private void LobbyGamesUpdated(IList<GameDetails> newGameList)
    {
        AsmoLogger.Info("Matchmaking", "Received gamelist [total of " + newGameList.Count + "]");

        if (newGameList != null)
        {
            for (int i = 0; i < newGameList.Count; i++)
            {
                if (newGameList[i] != null && CanJoinGame(newGameList[i]))
                {
                    AsmoLogger.Info("Matchmaking", "Will Attempt to join game ");
                    if (m_CreatedGame)
                    {
                        GameConfigurationData gameConfigData = ByteConverter.ByteArrayToObject<GameConfigurationData>(newGameList[i].Configuration.Data.ToByteArray());
                        AsmoLogger.Info("Matchmaking", "My priority: " + m_CreatedGameConfig.Priority + ", their priority: " + gameConfigData.Priority);
                        // A host joins another host's game only if its own Priority is not lower,
                        // e.g. own 5 against theirs 8 skips, and own 5 against theirs 3 joins.
                        if (m_CreatedGameConfig.Priority < gameConfigData.Priority)
                        {
                            AsmoLogger.Info("Matchmaking", "Timestamp smaller, not joining this game");
                            // Would join earlier game
                            continue;
                        }
                    }
                    AsmoLogger.Info("Matchmaking", "Found game to join");
                    m_FoundGame = newGameList[i];
                    // Leaves any hosted or joined game before the new join; m_JoinedGame is set
                    // true again just below.
                    if (m_CreatedGame || m_JoinedGame)
                    {
                        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.LeaveGame();
                        m_CreatedGame = false;
                    }
                    MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.JoinGame(m_FoundGame.GameId, "");
                    m_JoinedGame = true;
                    break;
                }
            }
        }
        if (!m_CreatedGame && !m_JoinedGame &&
            !MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.IsInGame)
        {
            AsmoLogger.Info("Matchmaking", "Creating a game");
            m_CreatedGame = true;
            CreateGame();
        }
    }

    /// <summary>
    /// Clearing m_FoundGame lets the coroutine request lists again; clearing m_JoinedGame allows a
    /// later join or creation.
    /// </summary>
    private void OnJoinGameDenied(LobbyJoinDeniedRequest.Types.JoinError joinError)
    {
        AsmoLogger.Info("Matchmaking", "Join Game Denied " + joinError.ToString());
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.LeaveGame();
        m_JoinedGame = false;
        m_FoundGame = null;
    }

    /// <summary>
    /// Rejects the game this client is already in, full games, games that already list the
    /// connected player by WWWId, and games with no players.
    /// </summary>
    private bool CanJoinGame(GameDetails aGameDetails)
    {
        if (MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.CurrentGameDetails != null &&
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.CurrentGameDetails.GameId == aGameDetails.GameId)
        {
            return false;
        }
        if (aGameDetails.Players.Count >= aGameDetails.Configuration.MaxPlayers)
        {
            return false;
        }
        if (MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer != null)
        {
            if (aGameDetails.Players.ToList().Exists(p => p.WWWId == MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.WWWId))
            {
                return false;
            }
        }
        if (aGameDetails.Players.Count == 0)
        {
            // This one is abandoned, should probably not even be listed
            return false;
        }
        return true;
    }

    public void CreateGame()
    {
        TM_GameInfo gameInfo = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo;
        AsmoLogger.Info("Matchmaking", "Creating game info");
        gameInfo.IsOnline = true;
        // Two human seats, 1 and 2, both start absent.
        gameInfo.CreatePlayer(null, 1, EAgentType.Human, TorsaNix.Network.ScalableServer.GameWorkflow.Presence.absent);
        gameInfo.CreatePlayer(null, 2, EAgentType.Human, TorsaNix.Network.ScalableServer.GameWorkflow.Presence.absent);

        // Random player orders
        List<int> playerOrder = new List<int>();
        for (int i = 1; i <= MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo.GetPlayerCount(); ++i)
        {
            playerOrder.Add(i);
        }
        // Shuffling is always done unless the debug game setup editor is on, in which case a cheat
        // setting decides.
        if (CoreApplication.Instance.CoreApplicationDelegate.debugToolsParameters?.enableGameSetupEditor ?? false)
        {
            if (DebugGameSetupCheats.IsPlayerOrderShuffled())
            {
                playerOrder.Shuffle();
            }
        }
        else
        {
            playerOrder.Shuffle();
        }

        var onlineGameParameters = MonoSingleton<ApplicationManager>.Instance.Configuration.OnlineGameParameters;
        // The sanitized name is written back into the saved online parameters.
        onlineGameParameters.GameName = OnlineGameParameters.GetSafeGameName(onlineGameParameters.GameName);
        gameInfo.CurrentStateMachineID = onlineGameParameters.IsDraftVariantGame != 0 ? EStateMachine.OnlineStandardDraft : EStateMachine.OnlineStandard;
        gameInfo.SetExtensionParameters(onlineGameParameters);

        gameInfo.UseBeginnerCorporation = true;

        AsmoLogger.Info("Matchmaking", "Send server game create");
        // GameTime is used as an index into AllowedTimes; the returned config is kept for the
        // Priority comparison in LobbyGamesUpdated.
        m_CreatedGameConfig = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.CreateGame(onlineGameParameters.GameName, playerOrder,
            false, 0, 0, false, OnlineGameParameters.AllowedTimes[onlineGameParameters.GameTime].Item2, "", null, false);
        AsmoLogger.Info("Matchmaking", "Managed to create game");
    }

    private IEnumerator ParseAvailableGamesCoroutine()
    {
        while (!m_TimerExpired)
        {
            // Polling pauses after a join attempt until a join denial clears m_FoundGame.
            if (m_FoundGame == null)
            {
                MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GetStartedGameList();
            }
            yield return new WaitForSeconds(m_TimeWaitPerReset);
        }

        // After the loop ends, a hosted game is left and a popup offers to go back from the
        // matchmaking screen.
        if (m_CreatedGame)
        {
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.LeaveGame();
            m_CreatedGame = false;
        }

        GenericPopup.Show(EGenericPopupPreset.CancelOnly, LocalizationInterface.GetLocalizedText("Menus/Create"),
            LocalizationInterface.GetLocalizedText("ErrorMsg/UnableToFindOpponent"), new GenericPopupInfo()
            {
                YesButtonCallback = () =>
                {
                    MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.MatchmakingScreen).OnBackButtonClick();
                }
            });
    }
}
