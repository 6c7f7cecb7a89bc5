/*
 * Keeps an online game in step with the server. The component removes itself at Start when the
 * game is offline; otherwise it listens for the started-games list, player replacements and the
 * end of GameFlow's reload. A single flag, doNeedSynchronization, gates resynchronisation: when
 * the list arrives while it is set, the local game state is overwritten from the matching server
 * report and the flag cleared; a disconnection during another player's turn or the end of a reload
 * sets it again and forbids the local player to play. Each frame it also shows or dismisses a
 * connecting alert from the cached authentication state.
 */
using System;
using System.Linq;

using TorsaNix.Foundation;
using TorsaNix.UserInterface;
using com.zenmerix.async;
using static com.zenmerix.async.PlayerTimeoutRequest.Types;

using Google.Protobuf;
using TerraformingMarsProto;

using UnityEngine;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using RentaBex.WelviNor.Plugin.Domain.GameState;

using TorsaNix.Utils;
using TorsaNix.Network.UI;


public class OnlineGameSynchronizer : MonoBehaviour
{
    [SerializeField]
    private TM_Game game;

    [SerializeField]
    private bool doNeedSynchronization = true;

    private ServerConnectionHandler serverConnectionHandler;

    private AlertController notConnectedAlertController;

    private void Start()
    {
        serverConnectionHandler = AsmodeeManager.Instance.ServerConnectionHandler;

        if (!serverConnectionHandler.GameInfo.IsOnline)
        {
            // Destroys only this component, not the GameObject; listeners are never attached in
            // this case.
            Destroy(this);
            return;
        }

        AttachListeners();
    }

    private void OnDisable()
    {
        // Removing handlers that were never added does nothing for C# events, so this has no
        // effect after the early Destroy.
        DetachListeners();
    }

    private void Update()
    {
        AsmodeeManager.AuthenticationState authenticationState = AsmodeeManager.Instance.StateCachedValue;
        if (authenticationState == AsmodeeManager.AuthenticationState.Authenticated)
        {
            OnConnectedToServer();
        }
        else
        {
            OnDisconnectedFromServer();
        }
    }

    private void AttachListeners()
    {
        serverConnectionHandler.StartedGameListReceived += new Action(OnStartedGameListReceived);
        serverConnectionHandler.PlayerReplaced += new Action<long, int, PlayerStatus>(OnPlayerReplaced);
        GameFlow.GameReloadingDone += new Action(SetNeedSynchronisation);
    }

    private void DetachListeners()
    {
        // While the application quits, handlers are left attached.
        if (CoreApplication.IsQuitting)
        {
            return;
        }

        if (serverConnectionHandler != null)
        {
            // Each new Action compares equal to the one added earlier (same target and method), so
            // these removals match the subscriptions.
            serverConnectionHandler.StartedGameListReceived -= new Action(OnStartedGameListReceived);
            serverConnectionHandler.PlayerReplaced -= new Action<long, int, PlayerStatus>(OnPlayerReplaced);
        }

        GameFlow.GameReloadingDone -= new Action(SetNeedSynchronisation);
    }

    private void OnStartedGameListReceived()
    {
        TM_GameInfo gameInfo = serverConnectionHandler.GameInfo;
        StatusReport startedGame = serverConnectionHandler.StartedGamesList.Find((StatusReport report) => report.GameId == gameInfo.GameID);
        if (startedGame == null)
        {
            return;
        }

        int authenticatedPlayerWWWId = CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.AuthenticatedPlayer.WWWId;
        // The connected player is refreshed from the authenticated account on every list for this
        // game, even when no synchronisation is needed.
        serverConnectionHandler.Persistence.ConnectedPlayer = gameInfo.GetPlayerWithWwwId(authenticatedPlayerWWWId).DowPlayer;

        if (!doNeedSynchronization)
        {
            return;
        }

        // Cleared before applying, so one report is applied per request; a later disconnection or
        // reload sets it again.
        doNeedSynchronization = false;

        // A report with state data replaces the whole base state; one without it only sets the
        // player order from the configuration.
        if (null != startedGame.Data && startedGame.Data.Length > 0)
        {
            GameStateBase gameState = serverConnectionHandler.DeserializeProtoBufData<GameStateBase>(startedGame.Data.ToByteArray());
            gameInfo.GameState.Base = gameState;
            // The state was committed before its player change was handled: the turn order is the report's, as LoadGame takes it
            gameInfo.GameState.Base.NextPlayers = startedGame.NextPlayerIds.ToList();
            gameInfo.CurrentPlayerLocalId = startedGame.TurnId;
        }
        else
        {
            GameConfigurationData gameConfigurationData = startedGame.Configuration.Data.ToByteArray().ByteArrayToObject<GameConfigurationData>();
            gameInfo.SetNextPlayers(gameConfigurationData.PlayerOrder);
        }
        if (startedGame.SummaryData != null && startedGame.SummaryData.Length > 0)
        {
            StateSummary stateSummary = new StateSummary();
            // Merged into a new StateSummary, so nothing from the previous summary survives.
            stateSummary.MergeFrom(startedGame.SummaryData);
            gameInfo.GameState.StateSummary = stateSummary;
        }
        gameInfo.RefreshReplacedPlayers(startedGame);
        game.HUD.GameOptions.ChatMenu.Refresh();
    }

    private void OnConnectedToServer()
    {
        if (notConnectedAlertController != null)
        {
            notConnectedAlertController.Dismiss();
            notConnectedAlertController = null;
        }
    }

    private void OnDisconnectedFromServer()
    {
        if (notConnectedAlertController == null)
        {
            // A resync is requested only when another player holds the turn; on the local player's
            // turn the flag is left as it is.
            if (MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId != AsmodeeManager.Instance.ServerConnectionHandler.MyLocalId)
            {
                SetNeedSynchronisation();
            }

            // The alert is only built on the main thread; otherwise the field stays null and this
            // whole branch, resync request included, repeats on the next frame.
            if (CoreApplication.HasInstance && CoreApplication.Instance.IsMainThread)
            {
                notConnectedAlertController = AlertController.InstantiateAlertController("", LocalizationInterface.GetLocalizedText("Menus/Connecting"));
                notConnectedAlertController.AddAction(CoreApplication.Instance.LocalizationManager.GetLocalizedText("Standard.Alert.Back"),
                    AlertController.ButtonStyle.Default, new Action(QuitGame));
            }

        }
    }

    private void QuitGame()
    {
        TM_AmplitudeManager amplitude = MonoSingleton<TM_AmplitudeManager>.Instance;
        amplitude.LogLobbyStopEvent("network_error");
        amplitude.LogTableStopEvent("network_error");

        if (game != null)
        {
            game.QuitGame(false, EScreen.BackgroundScreen, null);
        }
    }

    private void SetNeedSynchronisation()
    {
        serverConnectionHandler.GameInfo.ForbidLocalPlayerToPlay();
        doNeedSynchronization = true;
    }

    private void OnPlayerReplaced(long gameId, int playerId, PlayerStatus status)
    {
        // Reacts only to this game's local player being replaced for Timeout; other games, players
        // or statuses are ignored.
        if (serverConnectionHandler.GameInfo.GameID != gameId || playerId != serverConnectionHandler.GameInfo.GetMyPlayerLocalId() || status != PlayerStatus.Timeout)
        {
            return;
        }

        MonoSingleton<TM_AmplitudeManager>.Instance.LogMatchStopEvent("time_up", MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayersLocalIDs().Count);
        MonoSingleton<TM_AmplitudeManager>.Instance.LogTableStopEvent("time_up");

        this.game.QuitGame(false, EScreen.BackgroundScreen, null);
    }
}
