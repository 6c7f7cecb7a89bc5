/*
 * Wraps the scalable-server workflows (authentication, general, lobby, chat and game) behind one
 * object that the rest of the client talks to. The constructor subscribes private handlers to the
 * workflow events. Those handlers update the shared Persistence and GameInfo state and the cached
 * lists: lobby players, friends, ignores, started games and two invitation queues. They then raise
 * simpler events for the UI. Public methods send requests such as create, join, leave, forfeit,
 * chat and multicast, and most of them refresh the started-game list afterwards. Invitations are
 * only queued by callbacks and polling; Update turns at most one per frame into a popup when the
 * screens allow it. Dispose must be called to remove the subscriptions.
 */
using Eppy;
using com.zenmerix;
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Network.ScalableServer.Chat;
using TorsaNix.UserInterface.SSO;
using com.zenmerix.async;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using TMPro;
using RentaBex.WelviNor.Game.Domain.Message;
using RentaBex.WelviNor.Plugin.Domain;
using RentaBex.WelviNor.Plugin.Domain.Message;
using RentaBex.WelviNor.Plugin.Manager.Persistence;
using ProtoBuf.Meta;
using CommonGameDetails = RentaBex.WelviNor.Plugin.Manager.Persistence.CommonGameDetails;

namespace LorvaTor.EltaVio
{
    // The ServerConnectionHandler class group together all calls to TorsaNix and allow to change the session settings and the callbacks behavior
    public class ServerConnectionHandler : IDisposable
    {
        /// <summary>
        /// Raised at the end of OnDeAuthenticated, after the optional logout popup has been
        /// considered, so listeners run whether or not the popup appeared.
        /// </summary>
        public event Action DisconnectedFromServer;
        /// <summary>
        /// Raised only from the GetStartedGameList callback, after StartedGamesList,
        /// StartedAndJoinableGameList and both invitation queues have been refreshed, so listeners
        /// can read all of them.
        /// </summary>
        public event Action StartedGameListReceived;
        /// <summary>
        /// Carries the game id, the raw answering player and whether they accepted; raised before
        /// the started-game list is refreshed.
        /// </summary>
        public event Action<long, com.zenmerix.Player, bool> InviteAnswerReceived;
        /// <summary>
        /// Raised after a full fetch and also after each single add or remove, so listeners should
        /// re-read FriendList rather than expect a complete reload.
        /// </summary>
        public event Action FriendListReceived;
        public event Action IgnoreListReceived;
        public event Action<Player> FriendAdded;
        public event Action<Player> FriendRemoved;
        public event Action<Player> IgnoreAdded;
        public event Action<Player> IgnoreRemoved;
        /// <summary>
        /// Raised after every lobby snapshot has been merged into LobbyPlayerList, including
        /// snapshots that changed nothing.
        /// </summary>
        public event Action PlayerInLobbyListReceived;
        public event Action<LobbyJoinDeniedRequest.Types.JoinError> JoinGameDenied;
        public event Action<com.zenmerix.Player> PlayerJoined;
        public event Action<com.zenmerix.Player> PlayerLeaved;
        /// <summary>
        /// The flag is true for entries delivered as chat history and false for live messages; in
        /// both cases system-coded text has already been replaced by InterpretAdministrativeCode.
        /// </summary>
        public event Action<ChatEntryRaw, bool /*isTranscript*/> ChatMessageReceived;
        public event Action<long /* gameId */, int /* playerId */, bool /* aborted */> PlayerForfeited;
        /// <summary>
        /// Raised only for the current game, although OnPlayerReplaced may still show the timeout
        /// popup for other games.
        /// </summary>
        public event Action<long, int, PlayerTimeoutRequest.Types.PlayerStatus> PlayerReplaced;
        public event Action<GameConfigurationData> GameStartEvent;
        public event Action GameAborted;
        /// <summary>
        /// Raised instead of any refresh when the local player is the creator of an invitation game
        /// (invitedBy equals the local player id in OnGameCreated).
        /// </summary>
        public event Action<GameDetails> PrivateGameCreated;

        /// <summary>
        /// Stays true until CheckNewInvite has scanned one started-game list, then false for the
        /// rest of the session; OnDeAuthenticated sets it back so the next login rescans pending
        /// invitations.
        /// </summary>
        bool _initialGameStartedFetch = true;
        /// <summary>
        /// Time.time of the last periodic started-game poll; Update compares it with the interval
        /// below.
        /// </summary>
        float _lastWhatsNewPussycatTimestamp = 0.0f;
        /// <summary>
        /// Poll interval in seconds: with a last poll at 12.0, the next request goes out on the
        /// first frame where Time.time exceeds 17.0.
        /// </summary>
        float _nextWhatsNewPussycatTimestamp = 5.0f;
        static string _logTag = " Server Connection Handler";
        /// <summary>
        /// Built lazily on the first chat entry and then reused; maps a chat entry's CodeSystem to
        /// a localization key.
        /// </summary>
        Dictionary<int, string> _codeToTranslationKeys;
        /// <summary>
        /// One serializer instance is used for every protobuf encode and decode done by this class.
        /// </summary>
        private TorsaNixSerializer _torsaNixSerializer = new TorsaNixSerializer();

        /// <summary>
        /// A public delegate field rather than an event, so callers can assign or invoke it
        /// directly; it fires for PlayerReadyMessage payloads from the network and for local ones
        /// when offline.
        /// </summary>
        public Action<PlayerReadyMessage> PlayerReadyMessageReceived;

        public TM_GameInfo GameInfo { get; set; }
        public Persistence Persistence { get; private set; }

        public ServerConnection ServerConnection { get; private set; }

        /// <summary>
        /// Replaced wholesale by each GetStartedGameList reply, never edited in place; the previous
        /// instance is still read by CheckNewInviteGameStarted before replacement.
        /// </summary>
        public List<StatusReport> StartedGamesList { get; private set; }
        /// <summary>
        /// True once a started game has been entered (server start, rejoin), as opposed to
        /// IsInGame, which is also true while waiting in a not yet started lobby game; LeaveGame
        /// picks its path from the pair.
        /// </summary>
        public bool IsInGameStarted { get; private set; }
        public bool IsInGame { get { return Persistence.CurrentGameDetails != null; } }
        /// <summary>
        /// Only games in progress that CanConnectedPlayerJoinGame accepts; IsStartedGame and
        /// GetStartedGameStatusReport look only here, so a game missing from it is treated as not
        /// started by JoinGame.
        /// </summary>
        public List<StatusReport> StartedAndJoinableGameList { get; private set; }
        /// <summary>
        /// Invitations waiting to be shown, filled by OnGameCreated and CheckNewInvite and drained
        /// one per frame by CheckPendingGameInvite.
        /// </summary>
        public Queue<CommonGameDetails> InviteGameList { get; private set; }
        /// <summary>
        /// Games that moved from WaitingInvitation to InProgress between two started-game fetches;
        /// drained one per frame by CheckStartedInviteGame.
        /// </summary>
        public Queue<StatusReport> InviteStartedGameList { get; private set; }
        /// <summary>
        /// Ids of invitations cancelled while queued behind another one; CheckPendingGameInvite
        /// removes an id from here when it dequeues that invitation and shows no popup.
        /// </summary>
        public HashSet<long> CancelledInviteGameList { get; private set; }

        public List<Player> LobbyPlayerList { get; private set; }

        public List<Player> FriendList { get; private set; }
        public List<Player> IgnoreList { get; private set; }

        /// <summary>
        /// The connected player's id inside the current game, read from Persistence; -1 when no
        /// player is known, which matches no real player id in OnPlayerForfeit.
        /// </summary>
        public int MyLocalId
        {
            get
            {
                if (Persistence == null || Persistence.ConnectedPlayer == null)
                    return -1;
                return Persistence.ConnectedPlayer.Id;
            }
        }

        /// <summary>
        /// A wrapper whose DowPlayer starts null and is filled on authentication; unlike
        /// Persistence.ConnectedPlayer it is never replaced, so presence updates keep reaching the
        /// same object.
        /// </summary>
        public Player ConnectedPlayer { get; private set; }

        public ServerConnectionHandler()
        {
            // Reads the server manager singleton, so CoreApplication must be initialized before
            // this handler is constructed.
            var scalableServerManager = CoreApplication.Instance.ScalableServerManager;

            // Automatic lobby re-entry after re-authentication is turned off; OnAuthenticated
            // enters the lobby itself, and only when no current game is stored.
            scalableServerManager.LobbyWorkflow.AutomaticallyEnterLobbyAgainAfterReAuthentication = false;

            ServerConnection = scalableServerManager.ServerConnection;
            Persistence = new Persistence();
            GameInfo = new TM_GameInfo();
            StartedGamesList = new List<StatusReport>();
            StartedAndJoinableGameList = new List<StatusReport>();
            LobbyPlayerList = new List<Player>();
            FriendList = new List<Player>();
            IgnoreList = new List<Player>();
            InviteGameList = new Queue<CommonGameDetails>();
            InviteStartedGameList = new Queue<StatusReport>();
            // Starts with a null raw player; GetPlayerInAllList tests DowPlayer for null before
            // comparing ids, so presence events before login do not touch it.
            ConnectedPlayer = new Player(null, GameWorkflow.Presence.present);
            CancelledInviteGameList = new HashSet<long>();
            // Subscriptions come last so that every list and object the handlers use already
            // exists when the first event arrives.
            RegisterEvents();
        }

        public void Dispose()
        {
            // Only removes the event subscriptions; cached lists and Persistence are left as they
            // are.
            UnregisterEvents();
        }

        /// <summary>
        /// Every += here needs a matching -= in UnregisterEvents, or the workflows keep calling
        /// this instance after Dispose. OnPresenceDidChange is subscribed twice under two
        /// overloads: the general workflow passes presences keyed by WWW id, the game workflow
        /// passes them keyed by in-game local id.
        /// </summary>
        void RegisterEvents()
        {
            var scalableServerManager = CoreApplication.Instance.ScalableServerManager;
            var authenticationWorkflow = scalableServerManager.AuthenticationWorkflow;
            authenticationWorkflow.Authenticated += OnAuthenticated;
            authenticationWorkflow.DeAuthenticated += OnDeAuthenticated;
            authenticationWorkflow.FailedToAuthenticate += OnFailedToAuthenticate;

            var generalWorkflow = scalableServerManager.GeneralWorkflow;
            generalWorkflow.invitationAnsweredListener += OnInvitationAnswered;
            generalWorkflow.PresenceDidChange += OnPresenceDidChange;

            var lobbyWorkflow = scalableServerManager.LobbyWorkflow;
            lobbyWorkflow.EnteredLobby += OnLobbyEntered;
            lobbyWorkflow.LobbyPlayersUpdated += OnLobbyPlayersUpdated;
            lobbyWorkflow.NewPlayer += OnNewPlayer;
            lobbyWorkflow.PlayerLeftGame += OnPlayerLeftGame;

            var chatWorkflow = scalableServerManager.ChatWorkflow;
            chatWorkflow.ChatReceived += OnChat;
            chatWorkflow.ChatHistoryReceived += OnChatHistory;

            var gameWorkflow = scalableServerManager.GameWorkflow;
            gameWorkflow.gameCreatedListener += OnGameCreated;
            gameWorkflow.actionRequiredListener += OnActionRequired;
            gameWorkflow.playerTimeoutListener += OnPlayerTimeout;
            gameWorkflow.playerReplacedListener += OnPlayerReplaced;
            gameWorkflow.clientDataListener += OnClientData;
            gameWorkflow.gameAbortedListener += OnGameAborted;
            gameWorkflow.gameForfeitedListener += OnPlayerForfeit;
            gameWorkflow.PresenceDidChange += OnPresenceDidChange;

            ServerConnection.ErrorRequestReceived += OnError;
        }

        void UnregisterEvents()
        {
            // ServerConnection is set in the constructor, so this returns early only when the
            // server manager supplied no connection.
            if (ServerConnection == null)
                return;

            var scalableServerManager = CoreApplication.Instance.ScalableServerManager;
            var authenticationWorkflow = scalableServerManager.AuthenticationWorkflow;
            authenticationWorkflow.Authenticated -= OnAuthenticated;
            authenticationWorkflow.DeAuthenticated -= OnDeAuthenticated;
            authenticationWorkflow.FailedToAuthenticate -= OnFailedToAuthenticate;
            
            var generalWorkflow = scalableServerManager.GeneralWorkflow;
            generalWorkflow.invitationAnsweredListener -= OnInvitationAnswered;
            generalWorkflow.PresenceDidChange -= OnPresenceDidChange;

            var lobbyWorkflow = scalableServerManager.LobbyWorkflow;
            lobbyWorkflow.EnteredLobby -= OnLobbyEntered;
            lobbyWorkflow.LobbyPlayersUpdated -= OnLobbyPlayersUpdated;
            lobbyWorkflow.NewPlayer -= OnNewPlayer;
            lobbyWorkflow.PlayerLeftGame -= OnPlayerLeftGame;

            var chatWorkflow = scalableServerManager.ChatWorkflow;
            chatWorkflow.ChatReceived -= OnChat;
            chatWorkflow.ChatHistoryReceived -= OnChatHistory;

            var gameWorkflow = scalableServerManager.GameWorkflow;
            gameWorkflow.gameCreatedListener -= OnGameCreated;
            gameWorkflow.actionRequiredListener -= OnActionRequired;
            gameWorkflow.playerTimeoutListener -= OnPlayerTimeout;
            gameWorkflow.playerReplacedListener -= OnPlayerReplaced;
            gameWorkflow.clientDataListener -= OnClientData;
            gameWorkflow.gameAbortedListener -= OnGameAborted;
            gameWorkflow.gameForfeitedListener -= OnPlayerForfeit;
            gameWorkflow.PresenceDidChange -= OnPresenceDidChange;

            ServerConnection.ErrorRequestReceived -= OnError;
        }

        /// <summary>
        /// Must be called every frame from the main thread; both invitation checks touch screens
        /// and cached authentication state.
        /// </summary>
        public void Update()
        {
            // Advances the current player's clock before any invitation popup is considered.
            GameInfo.UpdateCurrentPlayerClock();

            // booleans are cached and must be called from main thread
            CheckPendingGameInvite();
            CheckStartedInviteGame();

            // Periodic poll of the started-game list while authenticated; the timestamp is taken
            // before the request, so a slow reply does not cause overlapping polls every frame.
            if (AsmodeeManager.Instance.IsAuthenticatedCachedValue && Time.time > _lastWhatsNewPussycatTimestamp + _nextWhatsNewPussycatTimestamp)
            {
                _lastWhatsNewPussycatTimestamp = Time.time;
                AsmodeeManager.Instance.ServerConnectionHandler.GetStartedGameList();
            }
        }

        /// <summary>
        /// Copies the authenticated raw player into both Persistence and the ConnectedPlayer
        /// wrapper, enters the lobby if not in a game, then asks for statistics, started games and
        /// presence.
        /// </summary>
        void OnAuthenticated()
        {
            var authenticatedPlayer = CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow
                .AuthenticatedPlayer;

            Persistence.ConnectedPlayer = authenticatedPlayer;
            ConnectedPlayer.DowPlayer = authenticatedPlayer;

            // A re-authentication during a game keeps the player in that game instead of pulling
            // them into the lobby.
            if (Persistence.CurrentGameDetails == null)
                EnterLobby();

            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.AskServerStatistics(true);
            // Because _initialGameStartedFetch is true after login, this reply also runs the
            // one-time invitation scan in CheckNewInvite.
            GetStartedGameList();
            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.SubscribePresenceService();
        }

        /// <summary>
        /// Resets the invitation scan flag, shows a logout popup only in limited cases, and always
        /// raises DisconnectedFromServer.
        /// </summary>
        void OnDeAuthenticated()
        {
            _initialGameStartedFetch = true;
            // Disconnects caused by the application pausing get no popup.
            if (!CoreApplication.Instance.ScalableServerManager.ServerConnection.DisconnectedOnPause)
            {
                var genericPopup = ScreenManager.Instance.GetScreen(EScreen.GenericPopup) as GenericPopup;
                var validatedAccountPopUp = UnityEngine.Object.FindObjectOfType(typeof(ValidatedAccountPopUp)) as ValidatedAccountPopUp;
                var message = LocalizationInterface.GetLocalizedText("ErrorMsg/loginOut");
                // The popup is skipped during a local game, when a generic popup already shows the
                // same logout message, and while a ValidatedAccountPopUp exists, so repeated
                // deauthentications do not stack popups.
                if (GameManager.Instance.Game == null && (genericPopup == null || genericPopup.Message.text != message) && validatedAccountPopUp == null)
                {
                    GenericPopup.Show(EGenericPopupPreset.YesOnly, message);
                }
            }

            DisconnectedFromServer?.Invoke();
        }

        void OnFailedToAuthenticate()
        {
            // Clearing the player makes MyLocalId return -1 until the next successful
            // authentication.
            Persistence.ConnectedPlayer = null;
        }

        /// <summary>
        /// Forwards the answer, refreshes the started-game list, and when the answer is the local
        /// player's own acceptance opens the private lobby screen for that game.
        /// </summary>
        void OnInvitationAnswered(long gameId, com.zenmerix.Player invitee, bool accept)
        {
            InviteAnswerReceived?.Invoke(gameId, invitee, accept);

            AsmoLogger.Info(_logTag, string.Format("Received Invite Answer: {0} (accepted: {1})", gameId, accept));
            GetStartedGameList();

            // Players are compared by WWW id because the in-game id differs from game to game.
            if (accept && invitee.WWWId == AsmodeeManager.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.WWWId)
                JoinPrivateLobby(gameId);
        }

        /// <summary>
        /// Splits the presence map into absent and present id lists, then applies absent first and
        /// present second; each id appears once in the map, so the order does not make one
        /// overwrite the other.
        /// </summary>
        void OnPresenceDidChange(IDictionary<int, GeneralWorkflow.Presence> presences)
        {
            List<int> PlayerWwwIdList_Absent = new List<int>();
            List<int> PlayerWwwIdList_Present = new List<int>();

            foreach (var wwwIdPresence in presences)
            {
                GeneralWorkflow.Presence presence = wwwIdPresence.Value;
                if (presence == GeneralWorkflow.Presence.present)
                    PlayerWwwIdList_Present.Add(wwwIdPresence.Key);
                else
                    PlayerWwwIdList_Absent.Add(wwwIdPresence.Key);
            }
            UpdatePresence(PlayerWwwIdList_Absent, GameWorkflow.Presence.absent);
            UpdatePresence(PlayerWwwIdList_Present, GameWorkflow.Presence.present);
        }

        /// <summary>
        /// Sets the presence on every wrapper found for each id (friend, ignore, lobby, game seat,
        /// connected player), since these lists may hold separate objects for the same WWW id.
        /// </summary>
        void UpdatePresence(List<int> aPlayerWwwIdList, GameWorkflow.Presence aPresence)
        {
            for (int i = 0; i < aPlayerWwwIdList.Count; i++)
            {
                List<Player> players = GetPlayerInAllList(aPlayerWwwIdList[i]);
                for (int j = 0; j < players.Count; j++)
                {
                    players[j].Presence = aPresence;
                }
            }
        }

        /// <summary>
        /// After entering the lobby, logs a lobby start event, loads the lobby chat history and
        /// requests rank and game data.
        /// </summary>
        void OnLobbyEntered()
        {
            MonoSingleton<TM_AmplitudeManager>.Instance.LogLobbyStartEvent();
            GetLobbyChatMessageHistory();
            AsmodeeManager.Instance.RestApiHandler.RequestRankAndGameData();
        }

        /// <summary>
        /// The server sends a full snapshot; this merges it into LobbyPlayerList by adding unknown
        /// players and removing missing ones, so existing wrappers and their presence survive.
        /// </summary>
        void OnLobbyPlayersUpdated(IList<com.zenmerix.Player> players)
        {
            // Falls back to 0 when nobody is authenticated, so no lobby player is skipped as self.
            int currentPlayerWithWwwId = CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.AuthenticatedPlayer?.WWWId ?? 0;
            int[] wwwIds = new int[players.Count];
            var avatarManager = CoreApplication.Instance.AvatarManager;
            for (int i = 0; i < players.Count; i++)
            {
                var playerRaw = players[i];
                int playerWWWId = playerRaw.WWWId;
                wwwIds[i] = playerWWWId;
                // The local player and players already listed are not added again; avatar URLs are
                // only computed for newly added players.
                if (playerWWWId == currentPlayerWithWwwId || GetPlayerInList(playerWWWId, LobbyPlayerList) != null)
                    continue;
                LobbyPlayerList.Add(new Player(playerRaw, GameWorkflow.Presence.present));
                var avatarURL = avatarManager.ComputeURLFromAvatar(playerRaw.Avatar);
                if (!string.IsNullOrEmpty(avatarURL))
                {
                    avatarManager.UpdateCacheURLForUserId(playerWWWId, avatarURL);
                }
            }
            // One batched avatar cache request covers every id in the snapshot, including known
            // players and the local player.
            if (wwwIds.Length > 0)
            {
                avatarManager.CacheURLForUserIds(wwwIds, null);
            }

            // delete player from list if not in new lobby
            for (int i = LobbyPlayerList.Count - 1; i >= 0; i--)
            {
                if (players.ToList().Find(x =>  x.WWWId == LobbyPlayerList[i].DowPlayer.WWWId) == null)
                    LobbyPlayerList.RemoveAt(i);
            }

            PlayerInLobbyListReceived?.Invoke();
        }

        /// <summary>
        /// Stores the updated game details first, because GetPlayer looks the newcomer up in them;
        /// the local player's own join raises no event.
        /// </summary>
        void OnNewPlayer(GameDetails gameDetails, int playerWWWid)
        {
            Persistence.SetCurrentGameDetails(gameDetails);
            if (playerWWWid != Persistence.ConnectedPlayer.WWWId)
                TriggerPlayerJoinedEvent(GetPlayer(playerWWWid));
        }

        /// <summary>
        /// Leaves by the local player raise no event; GameInfo is updated through
        /// TriggerPlayerLeavedEvent for others.
        /// </summary>
        void OnPlayerLeftGame(GameDetails gameDetails, com.zenmerix.Player player)
        {
            if (player.WWWId != Persistence.ConnectedPlayer.WWWId)
                TriggerPlayerLeavedEvent(player);
        }

        /// <summary>
        /// GameInfo is updated before the event fires, so listeners already see the new seat state.
        /// </summary>
        void TriggerPlayerJoinedEvent(com.zenmerix.Player aPlayer)
        {
            GameInfo.OnPlayerOnlineJoin(aPlayer);
            PlayerJoined?.Invoke(aPlayer);
        }

        void TriggerPlayerLeavedEvent(com.zenmerix.Player aPlayer)
        {
            GameInfo.OnPlayerOnlineLeave(aPlayer);
            PlayerLeaved?.Invoke(aPlayer);
        }

        /// <summary>
        /// Live chat entries go through code translation and are reported with the transcript flag
        /// false.
        /// </summary>
        void OnChat(ChatEntryRaw chatEntryRaw)
        {
            InterpretAdministrativeCode(chatEntryRaw);
            var isTranscript = false;

            ChatMessageReceived?.Invoke(chatEntryRaw, isTranscript);
        }

        /// <summary>
        /// History entries are handled one by one exactly like live entries, but with the
        /// transcript flag true.
        /// </summary>
        void OnChatHistory(List<ChatEntryRaw> chatEntries)
        {
            foreach (var chatEntryRaw in chatEntries)
            {
                InterpretAdministrativeCode(chatEntryRaw);
                var isTranscript = true;

                ChatMessageReceived?.Invoke(chatEntryRaw, isTranscript);
            }
        }

        /// <summary>
        /// Replaces the entry's text in place when its CodeSystem is in the map; entries with
        /// unknown codes keep their own text.
        /// </summary>
        void InterpretAdministrativeCode(ChatEntryRaw chatEntryRaw)
        {
            if (_codeToTranslationKeys == null)
                _codeToTranslationKeys = CodeInterpreter.GenerateCodeToTranslationKeys();

            string translationKey;
            if (_codeToTranslationKeys.TryGetValue(chatEntryRaw.CodeSystem, out translationKey))
                chatEntryRaw.Text = CoreApplication.Instance.LocalizationManager.GetLocalizedText(translationKey);
        }

        /// <summary>
        /// Dispatches on invitedBy: 0 means the game starts now, equal to localPlayerId means the
        /// local player created an invitation game, anything else is an invitation from another
        /// player that is queued for a popup.
        /// </summary>
        void OnGameCreated(int invitedBy, int localPlayerId, GameDetails gameDetails)
        {
            if (invitedBy == 0)
            {
                // The lobby is left before the new game details are stored.
                ExitLobby();
                Persistence.SetCurrentGameDetails(gameDetails);
                // Copies the current seats before clearing them, so the loop below can reuse each
                // player's existing wrapper, with its presence and clock, for the new seating.
                List<Player> playerWasOnline = new List<Player>(GameInfo.Players);

                // Seats are numbered from 1 to GetMaxPlayer, so seat i + 1 corresponds to index i.
                for (int i = 0; i < GameInfo.GetMaxPlayer(); i++)
                    this.GameInfo.RemovePlayer(i + 1);

                // The i-th player of the server details goes to seat i + 1, matched to an old
                // wrapper by WWW id and given the fresh raw player.
                for (int i = 0; i < gameDetails.Players.Count; i++)
                {
                    Player player = LorvaTor.EltaVio.GameInfo.GetPlayerWithWwwId(playerWasOnline, gameDetails.Players[i].WWWId);
                    player.DowPlayer = gameDetails.Players[i];
                    this.GameInfo.AddPlayer(player, i + 1);

                    // Persistence.ConnectedPlayer is replaced with the in-game raw player, which
                    // carries the game-local Id that MyLocalId reports.
                    if (player.IsMe())
                        Persistence.ConnectedPlayer = player.DowPlayer;
                }

                GameInfo.IsOnline = true;
                // The first player from the stored configuration becomes the current player before
                // GameStartEvent listeners run.
                GameInfo.CurrentPlayerLocalId = Persistence.CurrentGameDetails.Configuration.FirstPlayer;
                IsInGameStarted = true;

                // The custom configuration travels as bytes inside the server configuration and is
                // rebuilt here from the protobuf ByteString.
                var config = ByteConverter.ByteArrayToObject<GameConfigurationData>(gameDetails.Configuration.Data.ToByteArray());
                GameStartEvent?.Invoke(config);

                GameWorkflow gameWorkflow = CoreApplication.Instance.ScalableServerManager.GameWorkflow;
                gameWorkflow.SwitchToGame(Persistence.CurrentGameDetails.GameId);
                // Clocks are requested asynchronously and written to seats by OnClockReceived.
                gameWorkflow.PlayerClocksStatus(OnClockReceived, Persistence.CurrentGameDetails.GameId);
            }
            else
            {
                if (invitedBy == localPlayerId)
                {
                    PrivateGameCreated?.Invoke(gameDetails);
                    // Returning here skips the started-game refresh at the end of the method.
                    return;
                }
                else
                {
                    AsmoLogger.Info(_logTag, string.Format("Create game invitation: {0}", gameDetails.GameId));
                    // The invitation is only queued; CheckPendingGameInvite shows it later from
                    // Update.
                    InviteGameList.Enqueue(new CommonGameDetails(gameDetails));
                }
            }

            // Reached for a started game and for a queued invitation, so both refresh the
            // started-game list.
            GetStartedGameList();
        }

        /// <summary>
        /// Ignores other games; otherwise makes the local player the current player and requests
        /// clocks for this game.
        /// </summary>
        void OnActionRequired(long gameId, byte[] state, List<com.zenmerix.Player> players, List<int> nextPlayerIds, int turnIndex, int invitedBy, GameClock playerClock, List<PlayerPregameData> userData, List<PlayerPregameData> interruptionData, int pauseTime)
        {
            if (IsRequestForAnotherGame(gameId))
                return;

            AsmoLogger.Debug("Online", "Received Start turn for player " + nextPlayerIds[0]);

            GameInfo.CurrentPlayerLocalId = MyLocalId;

            CoreApplication.Instance.ScalableServerManager.GameWorkflow.PlayerClocksStatus(OnClockReceived, gameId);
        }

        /// <summary>
        /// Ignores other games; otherwise hands the timed-out player's seat to the AI.
        /// </summary>
        void OnPlayerTimeout(long gameId, byte[] state, int offenderId, List<com.zenmerix.Player> players, List<int> nextPlayerIds, PlayerTimeoutRequest.Types.PlayerStatus status, int turnIndex, GameStatus gameStatus, List<PlayerPregameData> userData)
        {
            if (IsRequestForAnotherGame(gameId))
                return;

            AsmoLogger.Debug("Online", "Received OnPlayerTimeoutRequest of player " + offenderId);
            AsmoLogger.Debug("Online", "NextPlayers ==" + string.Join(",", GameInfo.GameState.Base.NextPlayers.Select(i => i.ToString()).ToArray()));

            GameInfo.ReplacePlayerByAI(offenderId);
        }

        /// <summary>
        /// GameInfo and the PlayerReplaced event are updated only for the current game, but the
        /// timeout popup below is checked for any game in StartedGamesList.
        /// </summary>
        void OnPlayerReplaced(long gameId, int playerId, bool becomeRobot, PlayerTimeoutRequest.Types.PlayerStatus status)
        {
            if (!IsRequestForAnotherGame(gameId))
            {
                GameInfo.OnPlayerReplaced(playerId, becomeRobot);
                PlayerReplaced?.Invoke(gameId, playerId, status);
            }

            if (status == PlayerTimeoutRequest.Types.PlayerStatus.Timeout) // Player was timed out
            {
                // Player ids are per game, so the connected player's id is looked up inside that
                // game's report before comparing it with the replaced player id.
                StatusReport statusReport = StartedGamesList.Find(sr => sr.GameId == gameId);
                if (statusReport != null)
                {
                    int connectedPlayerWWWWId = CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.AuthenticatedPlayer.WWWId;
                    com.zenmerix.Player currentPlayer = statusReport.Players.ToList().Find(p => p.WWWId == connectedPlayerWWWWId);
                    int currentPlayerId = currentPlayer.Id;

                    if (currentPlayerId == playerId)
                        GenericPopup.Show(EGenericPopupPreset.YesOnly, LocalizationInterface.GetLocalizedText("ErrorMessage/YOU_RAN_OUT_OF_TIME"));
                }
            }
        }

        /// <summary>
        /// Empty payloads and payloads for any game other than the current one are dropped before
        /// decoding.
        /// </summary>
        public void OnClientData(long gameId, byte[] data, com.zenmerix.Player sender)
        {
            if (data == null || data.Length == 0 || Persistence.CurrentGameDetails == null || gameId != Persistence.CurrentGameDetails.GameId)
                return;

            // The payload is decoded as IMessage and dispatched on its runtime type; types other
            // than the two below are ignored.
            IMessage message = DeserializeProtoBufData<IMessage>(data);

            if (message is Message)
            {
                // Server messages always contain the full state, even if sent by a player
                GameInfo.GameState.Base = ((Message)message).GameState;
                ReceiveMessageType(((Message)message).MessageType);
            }
            else if (message is PlayerReadyMessage)
            {
                PlayerReadyMessageReceived?.Invoke(message as PlayerReadyMessage);
            }
        }

        /// <summary>
        /// Logged for every game, but state is reset only when the aborted game is the current one,
        /// after which the lobby is entered again.
        /// </summary>
        void OnGameAborted(long gameId, List<int> abortingPlayerIds, List<PlayerRankingUpdate> rankingUpdate, List<KarmaUpdate> karmaUpdate, byte[] data)
        {
            AsmoLogger.Info(_logTag, string.Format("Game aborted: {0}", gameId));

            if (IsRequestForAnotherGame(gameId))
                return;

            // GameInfo, the started flag and the current details are cleared before GameAborted
            // fires, so listeners see a state outside any game.
            GameInfo.Reset();
            IsInGameStarted = false;
            Persistence.SetCurrentGameDetails(null);

            GameAborted?.Invoke();
            EnterLobby();
        }

        /// <summary>
        /// The local player's own forfeit is not handled here; ForfeitGame's callback resets that
        /// state.
        /// </summary>
        void OnPlayerForfeit(long gameId, int playerId, bool aborted)
        {
            AsmoLogger.Info(_logTag, string.Format("Player {0} forfeited: {1} (aborted: {2})", playerId, gameId, aborted));

            if (playerId != MyLocalId)
            {
                PlayerForfeited?.Invoke(gameId, playerId, aborted);

                // A forfeit in a game other than the current one is treated as a cancelled
                // invitation; one in the current game gives the seat to the AI.
                if (IsRequestForAnotherGame(gameId))
                    CancelInviteGame(gameId);
                else
                    GameInfo.ReplacePlayerByAI(playerId);
            }
        }

        /// <summary>
        /// Game-level presence is keyed by in-game local id, so only seated players in GameInfo are
        /// updated.
        /// </summary>
        void OnPresenceDidChange(Dictionary<int, GameWorkflow.Presence> presences)
        {
            foreach (var keyValues in presences)
            {
                Player p = GameInfo.GetPlayerWithLocalId(keyValues.Key);
                if (p != null)
                    p.Presence = keyValues.Value;
            }
        }

        /// <summary>
        /// Every error is logged; NotYourTurn adds turn diagnostics, InvitationDenied shows a
        /// popup, other codes are only logged.
        /// </summary>
        void OnError(ErrorRequest aRequest, long packetId)
        {
            Debug.LogErrorFormat("ServerConnection.ErrorEvent: {0} - {1}", aRequest.Code, aRequest.Msg);

            switch (aRequest.Code)
            {
                case ErrorCode.NotYourTurn:
                    {
                        var sb = new StringBuilder();
                        sb.Append("Not Your Turn Debug Info:").AppendLine();
                        sb.AppendFormat("Turn index: {0}", aRequest.TurnIndex).AppendLine();
                        sb.AppendFormat("Current Player = {0}", GameInfo.CurrentPlayerLocalId).AppendLine();
                        // NextPlayers is listed only when the game state chain is complete.
                        if (GameInfo.GameState != null && GameInfo.GameState.Base != null && GameInfo.GameState.Base.NextPlayers != null)
                        {
                            List<string> next = GameInfo.GameState.Base.NextPlayers.ConvertAll((i) => i.ToString());
                            string order = string.Join(", ", next.ToArray());
                            sb.AppendFormat("Player Order = {0}", order).AppendLine();
                        }
                        AsmoLogger.Info(_logTag, sb.ToString());
                    }
                    break;
                case ErrorCode.InvitationDenied:
                    GenericPopup.Show(EGenericPopupPreset.YesOnly, LocalizationInterface.GetLocalizedText("ErrorMsg/InvitationRefused_GameCancelled"));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Does nothing when not authenticated; otherwise requests current games, and the reply
        /// updates the lists in a fixed order.
        /// </summary>
        public void GetStartedGameList()
        {
            if (!AsmodeeManager.Instance.IsAuthenticated)
                return;

            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.GetCurrentGamesInformation((errorCode, statusReports) =>
            {
                AsmoLogger.Info(_logTag, "Received Started Game List");
                // Runs before the assignment below because it compares the previous
                // StartedGamesList with the new reports.
                CheckNewInviteGameStarted(statusReports);
                this.StartedGamesList = statusReports;

                // The joinable list is rebuilt from scratch on each reply.
                var joinableList = new List<StatusReport>();
                for (int i = 0; i < statusReports.Count; i++)
                {
                    if (CanConnectedPlayerJoinGame(statusReports[i]))
                        joinableList.Add(statusReports[i]);
                }
                this.StartedAndJoinableGameList = joinableList;

                // Runs after the assignment because CheckNewInvite scans StartedGamesList.
                CheckNewInvite();

                StartedGameListReceived?.Invoke();
            });
        }

        /// <summary>
        /// Unlike GetStartedGameList, makes no request: filters the cached list to games that
        /// contain the authenticated player, are still valid for them and are not in the configured
        /// ignore list; empty when nobody is authenticated.
        /// </summary>
        public List<StatusReport> GetStartedGamesList()
        {
            List<StatusReport> reports = new List<StatusReport>();

            var authenticatedPlayer = CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.AuthenticatedPlayer;
            if (authenticatedPlayer == null)
                return reports;
            int playerWWWid = authenticatedPlayer.WWWId;

            for (int i = 0; i < AsmodeeManager.Instance.ServerConnectionHandler.StartedGamesList.Count; i++)
            {
                StatusReport sr = AsmodeeManager.Instance.ServerConnectionHandler.StartedGamesList[i];
                for (int j = 0; j < sr.Players.Count; j++)
                {
                    if (sr.Players[j].WWWId == playerWWWid)
                    {
                        reports.Add(sr);
                        break;
                    }
                }
            }

            // Walks backwards so RemoveAt does not skip entries.
            for (int i = reports.Count - 1; i >= 0; i--)
            {
                StatusReport report = reports[i];
                if (!ScalableServerHelper.IsStillValid(report, playerWWWid) || ApplicationManager.Instance.Configuration.GameToIgnore.Contains(report.GameId))
                    reports.RemoveAt(i);
            }

            return reports;
        }

        /// <summary>
        /// Sends the answer with an empty callback; the outcome arrives later through
        /// OnInvitationAnswered.
        /// </summary>
        public void AnswerInvite(RentaBex.WelviNor.Plugin.Manager.Persistence.CommonGameDetails aStatusReport, bool accept)
        {
            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.AnswerInvitation(delegate (ErrorCode? errorCode) { }, aStatusReport.GameId, accept);
        }

        /// <summary>
        /// A cancelled invitation can be at the head of the queue, on the displayed popup, or
        /// elsewhere; only the head is checked in the queue, so a game further back is recorded in
        /// CancelledInviteGameList and skipped when it is dequeued.
        /// </summary>
        public void CancelInviteGame(long gameId)
        {
            if (InviteGameList.Count > 0)
            {
                // The Count check above already ensures Peek has an element.
                var nextInviteGame = InviteGameList?.Peek();
                if (nextInviteGame != null && nextInviteGame.GameId == gameId)
                {
                    AsmoLogger.Info(_logTag, string.Format("Next game invitation cancelled: {0}", nextInviteGame.GameId));
                    InviteGameList.Dequeue();
                    return;
                }
            }

            var invitePopupScreen = ScreenManager.Instance.GetScreen(EScreen.InvitePopupScreen) as InvitePopupScreen;
            if (invitePopupScreen != null && invitePopupScreen.GameDetails.GameId == gameId)
            {
                AsmoLogger.Info(_logTag, string.Format("Current displayed game invitation cancelled: {0}", invitePopupScreen.GameDetails.GameId));
                invitePopupScreen.OnCancelInvitation(gameId);
                return;
            }

            AsmoLogger.Info(_logTag, string.Format("Another game invitation cancelled: {0}", gameId));
            CancelledInviteGameList.Add(gameId);
        }

        /// <summary>
        /// Returns true only for games in StartedAndJoinableGameList, so a started game the player
        /// cannot rejoin counts as not started.
        /// </summary>
        public bool IsStartedGame(long aGameId)
        {
            if (StartedAndJoinableGameList == null)
                return false;

            for (int i = 0; i < StartedAndJoinableGameList.Count; i++)
            {
                if (StartedAndJoinableGameList[i].GameId == aGameId)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Linear scan by WWW id over the friend wrappers.
        /// </summary>
        public bool IsFriend(int aWwwId)
        {
            for (int i = 0; i < FriendList.Count; i++)
            {
                if (FriendList[i].DowPlayer.WWWId == aWwwId)
                    return true;
            }
            return false;
        }

        public bool IsIgnore(int aWwwId)
        {
            for (int i = 0; i < IgnoreList.Count; i++)
            {
                if (IgnoreList[i].DowPlayer.WWWId == aWwwId)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Requests the buddy list; the reply replaces FriendList with new wrappers marked absent,
        /// caches avatars and registers presence so OnPresenceDidChange can mark them present
        /// later.
        /// </summary>
        public void GetFriendList()
        {
            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.GetBuddyList(
                delegate (ErrorCode? errorCode, List<GeneralWorkflow.Buddy> buddies)
            {
                FriendList = new List<Player>();
                int[] wwwIds = new int[buddies.Count];
                var avaratManager = CoreApplication.Instance.AvatarManager;

                for (int i = 0; i < buddies.Count; i++)
                {
                    var player = buddies[i].player;
                    FriendList.Add(new Player(player, GameWorkflow.Presence.absent));
                    wwwIds[i] = player.WWWId;
                    var avatarURL = avaratManager.ComputeURLFromAvatar(player.Avatar);
                    if (!string.IsNullOrEmpty(avatarURL))
                        avaratManager.UpdateCacheURLForUserId(player.WWWId, avatarURL);
                }

                if (wwwIds.Length > 0)
                    avaratManager.CacheURLForUserIds(wwwIds, null);

                // Presence is registered for every buddy so the general workflow reports their
                // status changes.
                CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.RegisterPresence(buddies.Select(buddy => buddy.player.WWWId).ToList());
                FriendListReceived?.Invoke();
            });
        }

        /// <summary>
        /// Same flow as GetFriendList for ignored players, without avatar caching.
        /// </summary>
        public void GetIgnoreList()
        {
            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.GetIgnoreList(
                delegate (ErrorCode? errorCode, List<com.zenmerix.Player> ignores)
                {
                    IgnoreList = new List<Player>();
                    for (int i = 0; i < ignores.Count; i++)
                    {
                        IgnoreList.Add(new Player(ignores[i], GameWorkflow.Presence.absent));
                    }
                    CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.RegisterPresence(ignores.Select(player => player.WWWId).ToList());
                    IgnoreListReceived?.Invoke();
                });
        }

        /// <summary>
        /// Sends no request when the id is already a friend. On success it reuses the lobby wrapper
        /// if there is one, so the lobby and friend lists share one object and one presence value.
        /// </summary>
        public void AddFriend(int WWWId)
        {
            if (GetPlayerInList(WWWId, FriendList) != null)
                return;
            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.AddBuddy(
                delegate (ErrorCode? errorCode, com.zenmerix.Player addedBuddy)
                {
                    if (errorCode != null)
                        return;

                    // Falls back to a new absent wrapper around the raw player from the reply.
                    Player realPlayer = GetLobbyPlayer(WWWId);
                    if (realPlayer == null)
                        realPlayer = new Player(addedBuddy, GameWorkflow.Presence.absent);
                    FriendList.Add(realPlayer);
                    CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.RegisterPresence(new List<int> { WWWId });
                    FriendListReceived?.Invoke();
                    FriendAdded?.Invoke(realPlayer);
                }, WWWId);
        }

        /// <summary>
        /// Sends no request when the id is not a friend. The callback looks the friend up again at
        /// reply time, removes it and raises both events with the removed wrapper.
        /// </summary>
        public void RemoveFriend(int WWWId)
        {
            if (GetPlayerInList(WWWId, FriendList) == null)
                return;
            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.RemoveBuddy(
                (errorCode) =>
                {
                    Player realPlayer = GetPlayerInList(WWWId, FriendList);
                    FriendList.Remove(GetPlayerInList(WWWId, FriendList));
                    FriendListReceived?.Invoke();
                    FriendRemoved?.Invoke(realPlayer);
                }, WWWId);
        }

        /// <summary>
        /// Mirrors AddFriend for the ignore list, including reuse of the lobby wrapper.
        /// </summary>
        public void AddIgnore(int WWWId)
        {
            if (GetPlayerInList(WWWId, IgnoreList) != null)
                return;
            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.AddIgnore(
                delegate (ErrorCode? errorCode, com.zenmerix.Player addedIgnore)
                {
                    if (errorCode != null)
                        return;

                    Player realPlayer = GetLobbyPlayer(WWWId);
                    if (realPlayer == null)
                        realPlayer = new Player(addedIgnore, GameWorkflow.Presence.absent);
                    IgnoreList.Add(realPlayer);
                    CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.RegisterPresence(new List<int> { WWWId });
                    IgnoreListReceived?.Invoke();
                    IgnoreAdded?.Invoke(realPlayer);
                }, WWWId);
        }

        /// <summary>
        /// Mirrors RemoveFriend for the ignore list.
        /// </summary>
        public void RemoveIgnore(int WWWId)
        {
            if (GetPlayerInList(WWWId, IgnoreList) == null)
                return;
            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.RemoveIgnore(
                (errorCode) =>
                {
                    Player realPlayer = GetPlayerInList(WWWId, IgnoreList);
                    IgnoreList.Remove(GetPlayerInList(WWWId, IgnoreList));
                    IgnoreListReceived?.Invoke();
                    IgnoreRemoved?.Invoke(realPlayer);
                }, WWWId);
        }

        public Player GetFriend(int aWwwId)
        {
            return GetPlayerInList(aWwwId, FriendList);
        }

        public Player GetIgnore(int aWwwId)
        {
            return GetPlayerInList(aWwwId, IgnoreList);
        }

        /// <summary>
        /// Requests friend and ignore lists, then enters the lobby; the three replies arrive
        /// independently and in any order.
        /// </summary>
        public void EnterLobby()
        {
            GetFriendList();
            GetIgnoreList();
            CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.EnterLobby();
        }

        /// <summary>
        /// Skipped unless authenticated; otherwise asks the lobby workflow to leave.
        /// </summary>
        public void ExitLobby()
        {
            ScalableServerManager scalableServerManager = CoreApplication.Instance.ScalableServerManager;
            if (scalableServerManager.AuthenticationWorkflow.AuthenticationState != AuthenticationState.Authenticated)
                return;

            scalableServerManager.LobbyWorkflow.ExitLobby();
        }

        public Player GetLobbyPlayer(int aWwwId)
        {
            return GetPlayerInList(aWwwId, LobbyPlayerList);
        }

        /// <summary>
        /// Returns null when refused (already in an online game, empty order, AI-only invitation)
        /// and for offline games; otherwise returns the custom configuration sent to the server.
        /// </summary>
        public GameConfigurationData CreateGame(string aName, List<int> aPlayerOrder, bool aRobotHotSwap, int aMinKarma, int aMinRank, bool aRanked, int aTimeout, string aPassword = "", List<int> aInvited = null, bool aRematch = false, bool aUsingQuickMatchmaking = false)
        {
            if (GameInfo.IsOnline && IsInGame)
            {
                AsmoLogger.Info(_logTag, "Abort game creation, player is already in game");
                return null;
            }

            if (aPlayerOrder.Count == 0)
            {
                AsmoLogger.Error(_logTag, "Tried to create game with 0 player, Game creation aborted");
                return null;
            }

            // Offline games start at once with a default configuration and the given turn order,
            // without contacting the server.
            if (GameInfo.IsOnline == false)
            {
                AsmoLogger.Info(_logTag, "Create offline game");
                GameStartEvent?.Invoke(new GameConfigurationData());
                GameInfo.SetNextPlayers(aPlayerOrder);
                return null;
            }

            GameConfiguration configuration = new GameConfiguration();
            configuration.Name = aName;
            // Minimum and maximum players both equal the order length, and the first id in the
            // order starts; an order of 3, 1, 2 gives a three-player game where player 3 moves
            // first.
            configuration.MinPlayers = aPlayerOrder.Count;
            configuration.MaxPlayers = configuration.MinPlayers;
            configuration.FirstPlayer = aPlayerOrder[0];
            configuration.MinKarma = aMinKarma;
            configuration.MinRankscore = aMinRank;
            // Any non-empty password makes the game private.
            configuration.Private = aPassword != "";
            configuration.RulesEngineVersion = SaveGameManager.Instance.GameSaveVersioning.CurrentSaveVersion;
			configuration.Rated = aRanked;
			configuration.Timeout = aTimeout;
            configuration.Lurkable = false;
            // Robot hot swap selects NoHotSeatAi; otherwise the game is Synchronous.
            configuration.GameMode = aRobotHotSwap ? GameConfiguration.Types.GameMode.NoHotSeatAi : GameConfiguration.Types.GameMode.Synchronous;

            // Invited games take the friends-invitation path below; without invitees the game is
            // created in the lobby.
            bool usePrio0 = aInvited != null && aInvited.Count > 0;
            GameConfigurationData customConfig = new GameConfigurationData(configuration, GameInfo, aRematch, usePrio0, aPlayerOrder);
            customConfig.hasBotSwawp = aRobotHotSwap;
            
            // Priority stays at its constructed value only for quick matchmaking.
            if (!aUsingQuickMatchmaking)
                customConfig.Priority = 0;
            
            // The custom configuration is serialized into the server configuration after all
            // fields are set, so later changes to customConfig are not sent.
            configuration.Data = Google.Protobuf.ByteString.CopyFrom(ByteConverter.ObjectToByteArray(customConfig));

            if (usePrio0)
            {
                // Detecting out if all players are AI in a game with invitation.
                // If this is the case then cancelling game creation to avoid bug when server is waiting for invitation confirmation.
                if (aInvited.Exists(x => x != 0) == false)
                {
                    Debug.LogError("You can't create online game with Ai only, Game creation aborted");
                    return null;
                }

                // The reply callback is empty; the resulting game arrives through the normal
                // server game events.
                CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.EngageGameWithFriends(
                    delegate (ErrorCode? errorCode, GameDetails gameDetails)
                    {
                        // should get response back through standard ActionRequired with invitation
                    }, configuration, aInvited);
                GetStartedGameList();
            }
            else
            {
                // Lobby creation: the callback stores the game details, fills GameInfo and
                // announces the local player as joined.
                CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.CreateGame(
                    delegate (ErrorCode? errorCode, GameDetails gameDetails)
                    {
                        // Create game response is only received after first player joins
                        if (errorCode != null)
                            return;

                        Persistence.SetCurrentGameDetails(gameDetails);
                        GameInfo.SetGameInfo(Persistence.CurrentGameDetails.Configuration, Persistence.CurrentGameDetails.GameId);
                        TriggerPlayerJoinedEvent(Persistence.ConnectedPlayer);
                    }, configuration, aPassword);
            }

            return customConfig;
        }

        /// <summary>
        /// Rejoins a started game when it is in the joinable list; otherwise sends a lobby join
        /// request for a game not yet started.
        /// </summary>
        public void JoinGame(long aGameId, string aPassword = "")
        {
            if (IsStartedGame(aGameId)) // Reload Game + Game Started
            {
                AsmoLogger.Info("Online", "GameStarted");
                ExitLobby();

                // Found in StartedAndJoinableGameList, the same list IsStartedGame just checked.
                var statusReport = GetStartedGameStatusReport(aGameId);
                // Synchronous games need a resume request before switching to them.
                if (statusReport.Configuration.GameMode == GameConfiguration.Types.GameMode.Synchronous)
                    ServerConnection.SendResumeSyncGameRequest(statusReport.GameId);

                CoreApplication.Instance.ScalableServerManager.GameWorkflow.SwitchToGame(aGameId);
                IsInGameStarted = true;
                GameInfo.LoadGame(statusReport, this);
                GameInfo.IsOnline = true;
                GameInfo.ReloadingGame = true;
                    
                // Restore Connected Player
                int currentPlayerWithWwwWId = CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.AuthenticatedPlayer.WWWId;
                Persistence.ConnectedPlayer = GameInfo.GetPlayerWithWwwId(currentPlayerWithWwwWId).DowPlayer;
                // Restore Config
                GameConfigurationData config = ByteConverter.ByteArrayToObject<GameConfigurationData>(statusReport.Configuration.Data.ToByteArray());
                AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.SetGameInfoByData(config);
                // A game still marked in progress that already has forfeiters is marked Aborting
                // locally.
                if (statusReport.Forfeiters.Count > 0 && statusReport.Status == GameStatus.InProgress)
                    statusReport.Status = GameStatus.Aborting;
                CoreApplication.Instance.ScalableServerManager.GameWorkflow.PlayerClocksStatus(OnClockReceived, statusReport.GameId);

                // The status report is stored before GameInfo is configured and before
                // GameStartEvent fires.
                Persistence.SetCurrentStatusReport(statusReport);
                GameInfo.SetGameInfo(statusReport.Configuration, statusReport.GameId);

                AsmoLogger.Info("Online", "Join existing game");
                GameStartEvent?.Invoke(config);
                // A game already at the outcome stage gets its outcome confirmed for the local
                // player at once.
                if (statusReport.Status == GameStatus.Outcome)
                    CoreApplication.Instance.ScalableServerManager.GameWorkflow.GameOutcomeConfirmation(statusReport.GameId, Persistence.ConnectedPlayer.Id);

                GetStartedGameList();
            }
            else // Join
            {
                AsmoLogger.Info("Online", "Will send lobby join because game is not started");

                CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.JoinGame(
                    delegate (ErrorCode? errorCode, LobbyJoinDeniedRequest.Types.JoinError? joinError, GameDetails gameDetails)
                    {
                        // A join denial is checked before the generic error, so denials always
                        // reach JoinGameDenied.
                        if (joinError != null)
                        {
                            JoinGameDenied?.Invoke(joinError.Value);
                            return;
                        }

                        if (errorCode != null)
                            return;

                        Persistence.SetCurrentGameDetails(gameDetails);
                        GameInfo.SetGameInfo(Persistence.CurrentGameDetails.Configuration, Persistence.CurrentGameDetails.GameId);
                        GameInfo.IsOnline = true;

                        // Loops to MaxPlayers, but only seats that already have a player raise the
                        // joined event.
                        for (int i = 0; i < Persistence.CurrentGameDetails.Configuration.MaxPlayers; i++)
                        {
                            com.zenmerix.Player player = null;
                            if (i < Persistence.CurrentGameDetails.Players.Count)
                            {
                                player = Persistence.CurrentGameDetails.Players[i];
                                TriggerPlayerJoinedEvent(player);
                            }
                        }
                    }, aGameId, aPassword);
            }
        }

        /// <summary>
        /// In a started game, leaves through the game workflow and resets at once; in a lobby game,
        /// asks the lobby and resets in the reply; in both cases and outside games, the
        /// started-game list is refreshed.
        /// </summary>
        public void LeaveGame(bool aEnterLobby = true)
        {
            if (Persistence != null && Persistence.CurrentGameDetails != null)
            {
                if (IsInGameStarted)
                {
                    LeaveGame(Persistence.CurrentGameDetails);
                    IsInGameStarted = false;
                    Persistence.SetCurrentGameDetails(null);
                    GameInfo.Reset();
                    if (aEnterLobby)
                        EnterLobby();
                }
                else if (IsInGame)
                {
                    // The callback announces every player of the game as having left before
                    // clearing the current details.
                    CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LeaveGame(
                        delegate (ErrorCode? errorCode, GameDetails gameDetails)
                        {
                            if (errorCode != null)
                                return;

                            for (int i = 0; i < Persistence.CurrentGameDetails.Players.Count; i++)
                            {
                                TriggerPlayerLeavedEvent(Persistence.CurrentGameDetails.Players[i]);
                            }

                            IsInGameStarted = false;
                            Persistence.SetCurrentGameDetails(null);
                        }, Persistence.CurrentGameDetails.GameId);
                }
            }

            GetStartedGameList();
        }

        /// <summary>
        /// An id of -1 means the current game; with no current game and no id, nothing is sent.
        /// </summary>
        public void SendGameChatMessage(string aMessage, long aGameID = -1)
        {
            if (aGameID == -1 && Persistence.CurrentGameDetails == null)
                return;

            CoreApplication.Instance.ScalableServerManager.ChatWorkflow.SendMessage(aMessage,
                aGameID == -1 ? Persistence.CurrentGameDetails.GameId : aGameID);
        }

        /// <summary>
        /// Same -1 convention as SendGameChatMessage, for refreshing a game's chat history.
        /// </summary>
        public void GetGameChatMessageHistory(long aGameID = -1)
        {
            if (aGameID == -1 && Persistence.CurrentGameDetails == null)
                return;

            CoreApplication.Instance.ScalableServerManager.ChatWorkflow.RefreshHistory(aGameID == -1 ? Persistence.CurrentGameDetails.GameId : aGameID);
        }

        /// <summary>
        /// Lobby chat is sent only while no current game is stored.
        /// </summary>
        public void SendLobbyChatMessage(string aMessage)
        {
            if (Persistence.CurrentGameDetails != null)
                return;

            CoreApplication.Instance.ScalableServerManager.ChatWorkflow.SendMessage(aMessage);
        }

        public void GetLobbyChatMessageHistory()
        {
			// Skipped unless authenticated and the connection state, compared as an integer, is at
			// least 2.
			if (!AsmodeeManager.Instance.IsAuthenticated || (int)ServerConnection.ConnectionState < 2)
				return;
            CoreApplication.Instance.ScalableServerManager.ChatWorkflow.RefreshHistory();
        }

        /// <summary>
        /// Online, sends the full current game state together with the message type to the given
        /// receivers; offline, applies the message type locally at once.
        /// </summary>
        public void SendMessage(MessageType aMessageType, List<int> aReceivers)
        {
            if (GameInfo.IsOnline)
            {
                Message aMessage = new Message(GameInfo.GameState.Base, aMessageType);
                byte[] messageSerialized = SerializeProtoBufData(aMessage);
                CoreApplication.Instance.ScalableServerManager.GameWorkflow.MulticastData(delegate (ErrorCode? errorCode) { }, Persistence.CurrentGameDetails.GameId, messageSerialized, aReceivers, true);
            }
            else
            {
                ReceiveMessageType(aMessageType);
            }
        }

        /// <summary>
        /// An id of -1 means the current game. The callback resets the current game state and
        /// re-enters the lobby regardless of the error code.
        /// </summary>
        public void ForfeitGame(long aGameId = -1)
        {
            if (aGameId == -1)
                aGameId = Persistence.CurrentGameDetails.GameId;

            CoreApplication.Instance.ScalableServerManager.GameWorkflow.GameForfeit(delegate (ErrorCode? errorCode, bool? aborted)
            {
                IsInGameStarted = false;
                Persistence.SetCurrentGameDetails(null);
                GameInfo.Reset();
                EnterLobby();
            }, aGameId);
        }

        /// <summary>
        /// Ranks follow the list order starting at 1, with Item1 as player id and Item2 as score:
        /// (3, 40), (1, 25) gives player 3 rank 1 with 40 and player 1 rank 2 with 25. Offline
        /// games send nothing.
        /// </summary>
        public void GameOver(List<TupleLH<int, int>> aWinners)
        {
            if (GameInfo.IsOnline)
            {
                List<FinalScore> scores = new List<FinalScore>();
                int i = 1;
                foreach (TupleLH<int, int> winner in aWinners)
                {
                    FinalScore score = new FinalScore()
                    {
                        PlayerId = winner.Item1,
                        GameRank = i++,
                        GameScore = winner.Item2
                    };
                    scores.Add(score);
                }

                CoreApplication.Instance.ScalableServerManager.GameWorkflow.GameOver(
                    delegate (ErrorCode? errorCode, List<PlayerRankingUpdate> playerRankingUpdate, List<KarmaUpdate> karmaUpdate)
                    {
                        // Outcome confirmation for the local player is sent only after the server
                        // has answered the game-over request.
                        CoreApplication.Instance.ScalableServerManager.GameWorkflow.GameOutcomeConfirmation(Persistence.CurrentGameDetails.GameId, Persistence.ConnectedPlayer.Id);
                    }, Persistence.CurrentGameDetails.GameId, scores);
            }
        }

        /// <summary>
        /// Online, the message goes to the players in NextPlayers; offline, it is raised locally
        /// through PlayerReadyMessageReceived.
        /// </summary>
        public void SendPlayerReadyMessage(PlayerReadyMessage aMessage)
        {
            if (GameInfo.IsOnline)
            {
                AsmoLogger.Info("Online", "Sending Player ready message to other players: " + GameInfo.GameState.Base.NextPlayers.ToString());
                byte[] messageSerialized = SerializeProtoBufData(aMessage);
                CoreApplication.Instance.ScalableServerManager.GameWorkflow.MulticastData(delegate (ErrorCode? errorCode) { }, Persistence.CurrentGameDetails.GameId, messageSerialized, GameInfo.GameState.Base.NextPlayers, true);
            }
            else
            {
                PlayerReadyMessageReceived?.Invoke(aMessage);
            }
        }

        /// <summary>
        /// Opens the online game creation screen for a private lobby only when screens allow it and
        /// the game is in the cached list still waiting for invitations.
        /// </summary>
        public void JoinPrivateLobby(long aGameIdToJoin)
        {
            if (IsAllowedToJoinLobby() == false)
                return;

            StatusReport statusReportInvite = StartedGamesList.Find(x => x.GameId == aGameIdToJoin);

            if (statusReportInvite != null && statusReportInvite.Status == GameStatus.WaitingInvitation)
            {
                var creationData = new GameCreationData(ECreationPanel.ChatLobby, true, true, Persistence.CurrentGameDetails, statusReportInvite);
                // Every screen except the background and the community hub is hidden before the
                // creation screen is shown.
                ScreenManager.Instance.HideAllScreens(new List<EScreen> { EScreen.BackgroundScreen, EScreen.CommunityHub });
                ScreenManager.Instance.ShowScreen(EScreen.GameCreationScreenOnline, "", creationData);
            }
        }

        /// <summary>
        /// Decodes protobuf bytes into T with the shared serializer, starting from default(T).
        /// </summary>
        public T DeserializeProtoBufData<T>(byte[] aProtobufData)
        {
            T returnValue = default(T);
            using (MemoryStream stream = new MemoryStream(aProtobufData))
            {
                returnValue = (T)_torsaNixSerializer.Deserialize(stream, returnValue, typeof(T));
            }
            return returnValue;
        }

        /// <summary>
        /// Encodes any object with the shared serializer and returns the stream's bytes.
        /// </summary>
        public byte[] SerializeProtoBufData(object aData)
        {
            byte[] returnValue = null;
            using (MemoryStream stream = new MemoryStream())
            {
                _torsaNixSerializer.Serialize(stream, aData);
                returnValue = stream.ToArray();
            }
            return returnValue;
        }

        /// <summary>
        /// A game is joinable only when in progress, not the current game, and the connected player
        /// is neither a forfeiter nor timed out in it.
        /// </summary>
        bool CanConnectedPlayerJoinGame(StatusReport aStatusReport)
        {
            if (aStatusReport.Status != GameStatus.InProgress)
                return false;
            if (Persistence.CurrentGameDetails != null && aStatusReport.GameId == Persistence.CurrentGameDetails.GameId)
                return false;
            if (AsmodeeManager.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer != null)
            {
                // Forfeiter and timed-out entries hold game-local ids, so each is mapped to its
                // player to compare WWW ids.
                foreach (int forfeiter in aStatusReport.Forfeiters)
                {
                    if (aStatusReport.Players.ToList().Find(p => p.Id == forfeiter).WWWId == AsmodeeManager.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.WWWId)
                        return false;
                }
                foreach (int timeOutPlayer in aStatusReport.TimedOutPlayers)
                {
                    if (aStatusReport.Players.ToList().Find(p => p.Id == timeOutPlayer).WWWId == AsmodeeManager.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.WWWId)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs once per session, on the first started-game reply after login; queues every
        /// invitation that is not aborted and that the local player has not yet answered.
        /// </summary>
        void CheckNewInvite()
        {
            if (_initialGameStartedFetch == false)
                return;

            if (!AsmodeeManager.Instance.IsAuthenticated)
                return;

            int playerWWWid = CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.AuthenticatedPlayer.WWWId;
            for (int i = 0; i < StartedGamesList.Count; i++)
            {
                StatusReport sr = StartedGamesList[i];
                if (sr.Invitation != null)
                {
                    if (sr.Status == GameStatus.Aborted || sr.Status == GameStatus.Aborting)
                    {
                        AsmoLogger.Info(_logTag, string.Format("Game aborted, no invitation displayed ({0})", sr.GameId));
                        continue;
                    }

                    // Stays 0 when the local player is not in the report's players.
                    int currentPlayerLocalId = 0;
                    for (int j = 0; j < sr.Players.Count; j++)
                    {
                        if (sr.Players[j].WWWId == playerWWWid)
                        {
                            currentPlayerLocalId = sr.Players[j].Id;
                            break;
                        }
                    }

                    // Waiting ends when any confirmation is a refusal or belongs to the local
                    // player: with one accepted confirmation from player 2 and a local id of 3,
                    // the invitation is queued.
                    bool waitingConfirmation = true;
                    for (int j = 0; j < sr.Invitation.Confirmation.Count; j++)
                    {
                        InvitationDetails.Types.Confirmation confirmation = sr.Invitation.Confirmation[j];
                        if (confirmation.Accepted == false || confirmation.PlayerId == currentPlayerLocalId)
                        {
                            waitingConfirmation = false;
                            break;
                        }
                    }

                    if (waitingConfirmation)
                        InviteGameList.Enqueue(new CommonGameDetails(sr));
                }
            }

            // Cleared only when the scan actually ran; an unauthenticated reply leaves the scan
            // for a later fetch.
            _initialGameStartedFetch = false;
        }

        /// <summary>
        /// Games waiting for invitations in the previous list that are in progress in the new list
        /// have just started; with game 7 waiting before and in progress now, its new report is
        /// queued.
        /// </summary>
        void CheckNewInviteGameStarted(List<StatusReport> aStartedGameList)
        {
            if (StartedGamesList == null)
                return;

            var waitingGameList = GetStatusGameList(StartedGamesList, GameStatus.WaitingInvitation);
            var startGameList = GetStatusGameList(aStartedGameList, GameStatus.InProgress);
            var newStartGameList = IntersectGameList(waitingGameList, startGameList);
            for (int i = 0; i < newStartGameList.Count; i++)
            {
                InviteStartedGameList.Enqueue(newStartGameList[i]);
            }
        }

        /// <summary>
        /// Returns an empty list unless the player is in the lobby and lobby games are known, so
        /// started invitations are only detected from the lobby.
        /// </summary>
        List<StatusReport> GetStatusGameList(List<StatusReport> aGameList, GameStatus aGameStatus)
        {
            List<StatusReport> lGameList = new List<StatusReport>();

            LobbyWorkflow lobbyWorkflow = CoreApplication.Instance.ScalableServerManager.LobbyWorkflow;
            if (lobbyWorkflow.LobbyState == LobbyState.InLobby && lobbyWorkflow.LobbyGames != null)
            {
                for (int i = 0; i < aGameList.Count; i++)
                {
                    if (aGameList[i].Status == aGameStatus)
                        lGameList.Add(aGameList[i]);
                }
            }
            return lGameList;
        }

        /// <summary>
        /// Keeps entries of the first list whose GameId appears in the second, in first-list order,
        /// each at most once.
        /// </summary>
        List<StatusReport> IntersectGameList(List<StatusReport> aGameList1, List<StatusReport> aGameList2)
        {
            List<StatusReport> lGameList = new List<StatusReport>();
            for (int i = 0; i < aGameList1.Count; i++)
            {
                for (int j = 0; j < aGameList2.Count; j++)
                {
                    if (aGameList1[i].GameId == aGameList2[j].GameId)
                    {
                        lGameList.Add(aGameList1[i]);
                        break;
                    }
                }
            }
            return lGameList;
        }

        /// <summary>
        /// Synchronous games get a leave request first; with a next game id the workflow switches
        /// to it instead of leaving.
        /// </summary>
        void LeaveGame(CommonGameDetails aGameDetails, long? aNextGameId = null)
        {
            if (!AsmodeeManager.Instance.IsAuthenticated)
                return;

            GameWorkflow gameWorkflow = CoreApplication.Instance.ScalableServerManager.GameWorkflow;
            if (aGameDetails.Configuration.GameMode == GameConfiguration.Types.GameMode.Synchronous)
                ServerConnection.SendLeaveSyncGameRequest(aGameDetails.GameId);

            if (aNextGameId != null)
                gameWorkflow.SwitchToGame(aNextGameId.Value);
            else
                gameWorkflow.LeaveGame(aGameDetails.GameId);
        }

        /// <summary>
        /// ReadyForStart and JustConnected clear the list of players resuming a synchronous game;
        /// other message types have no local effect.
        /// </summary>
        void ReceiveMessageType(MessageType aMessage)
        {
            switch (aMessage)
            {
                case MessageType.ReadyForStart:
                case MessageType.JustConnected:
                    GameInfo.ClearResumingSynchronousPlayers();
                    break;
            }
        }

        // Utils
        bool IsRequestForAnotherGame(long aGameID)
        {
            // Also true when no game is current, so every game-scoped handler ignores server
            // events outside a game.
            return Persistence == null || Persistence.CurrentGameDetails == null || Persistence.CurrentGameDetails.GameId != aGameID;
        }

        /// <summary>
        /// Writes each received clock onto the matching seat; clocks for ids without a seat are
        /// ignored.
        /// </summary>
        void OnClockReceived(ErrorCode? errorCode, List<StatusReport.Types.PlayerClock> clocks)
        {
            foreach (var clock in clocks)
            {
                var player = GameInfo.GetPlayerWithLocalId(clock.PlayerId);
                if (player != null)
                    player.Clock = clock.Clock;
            }
        }

        /// <summary>
        /// Immediate Popup
        /// </summary>
        void CheckPendingGameInvite()
        {
            // Shows at most one queued invitation per call, and only when authenticated, in the
            // lobby, after the main menu has been shown and when no blocking screen is up.
            if (!AsmodeeManager.Instance.IsAuthenticatedCachedValue)
                return;
            if (CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyState != LobbyState.InLobby)
                return;
            if (!MainMenuScreen.HasBeenShown)
                return;
            if (InviteGameList.Count == 0)
                return;
            if (!IsAllowedToShowInvitePopup())
                return;

            // The invitation is dequeued before the cancel and version checks, so a cancelled or
            // legacy invitation is consumed without a popup.
            CommonGameDetails statusReport = InviteGameList.Dequeue();
            if (statusReport == null)
            {
                AsmoLogger.Info(_logTag, "Game invitation invalid.");
                return;
            }

            if (CancelledInviteGameList.Contains(statusReport.GameId))
            {
                AsmoLogger.Info(_logTag, string.Format("Game invitation cancelled: don't display invitation popup ({0})", statusReport.GameId));
                CancelledInviteGameList.Remove(statusReport.GameId);
                return;
            }

            var config = ByteConverter.ByteArrayToObject<GameConfigurationData>(statusReport.Configuration.Data.ToByteArray());
            // Invitations whose save version is older than the current one are logged and dropped.
            if (config.GameSaveVersion < SaveGameManager.Instance.GameSaveVersioning.CurrentSaveVersion)
            {
                AsmoLogger.Log(AsmoLogger.Severity.Warning, _logTag, "Legacy game invitation (" + statusReport.Configuration.Name + ") has been ignored.");
                return;
            }

            AsmoLogger.Info(_logTag, string.Format("Show invitation popup ({0})", statusReport.GameId));
            InvitePopupScreen invitePopup = ScreenManager.Instance.ShowScreen(EScreen.InvitePopupScreen) as InvitePopupScreen;
            invitePopup.Initialize(statusReport);
        }

        /// <summary>
        /// Immediate Popup
        /// </summary>
        void CheckStartedInviteGame()
        {
            // Handles at most one started-invitation notice per call; the entry is dequeued before
            // the permission check, so a notice that cannot be shown now is not retried.
            if (InviteStartedGameList.Count == 0)
                return;

            StatusReport inviteGame = InviteStartedGameList.Dequeue();
            if (inviteGame == null || IsAllowedToShowInvitePopup() == false)
                return;

            // No notice is shown when the player is already in that game.
            if (GameInfo.GameID != inviteGame.GameId)
            {
                GenericPopupInfo popupInfo = new GenericPopupInfo();

                // Joining from the popup is offered only when no local game exists and no game is
                // being created.
                bool allowToInviteNow = GameManager.Instance.Game == null && IsCreatingGame() == false;
                if (allowToInviteNow)
                {
                    popupInfo.YesButtonCallback = () =>
                    {
                        // Leaves the current game without re-entering the lobby, then joins the
                        // started game and records the invitation as launch method.
                        LeaveGame(false);
                        JoinGame(inviteGame.GameId);
                        AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.LaunchMethod = ELaunchMethod.inviteReceived;
                        TM_AmplitudeManager.Instance.LogTableStartEvent();
                    };
                }

                EGenericPopupPreset popupPreset = EGenericPopupPreset.YesOnly;
                // The localized text is formatted with the name of the first player in the report.
                string message = string.Format(LocalizationInterface.GetLocalizedText("Menus/Invitation_GameStarted"), inviteGame.Players[0].Name);

                if (allowToInviteNow)
                {
                    message = message + "\n" + LocalizationInterface.GetLocalizedText("Menus/Invitation_JoinNow");
                    popupPreset = EGenericPopupPreset.YesNo;
                } 
                else
                {
                    message = message + "\n" + LocalizationInterface.GetLocalizedText("Menus/Invitation_JoinThroughMenu");
                    popupPreset = EGenericPopupPreset.YesOnly;
                }
                    

                GenericPopup.Show(popupPreset, message, popupInfo);
            }
        }

        /// <summary>
        /// False while an invitation popup, loading screen or generic popup is visible, or while a
        /// local game is in the Initialization, Production or PlayerOrder phase.
        /// </summary>
        bool IsAllowedToShowInvitePopup()
        {
            if (ScreenManager.Instance.IsScreenShown(EScreen.InvitePopupScreen) ||
                ScreenManager.Instance.IsScreenShown(EScreen.LoadingScreen) ||
                ScreenManager.Instance.IsScreenShown(EScreen.GenericPopup))
                return false;

            if (GameManager.Instance.Game != null)
            {
                switch (GameManager.Instance.Game.GameFlow.CurrentPhase)
                {
                    case EStateMachine.Initialization:
                    case EStateMachine.Production:
                    case EStateMachine.PlayerOrder:
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// False while the online creation screen, a loading screen or a generic popup is visible,
        /// or while any local game exists.
        /// </summary>
        bool IsAllowedToJoinLobby()
        {
            if (ScreenManager.Instance.IsScreenShown(EScreen.GameCreationScreenOnline) ||
                ScreenManager.Instance.IsScreenShown(EScreen.LoadingScreen) ||
                ScreenManager.Instance.IsScreenShown(EScreen.GenericPopup) ||
                GameManager.Instance.Game != null)
                return false;

            return true;
        }

        /// <summary>
        /// True when the online creation screen is shown and is not in its waiting-for-game state.
        /// </summary>
        public bool IsCreatingGame()
        {
            return ScreenManager.Instance.IsScreenShown(EScreen.GameCreationScreenOnline) && !(ScreenManager.Instance.GetScreen(EScreen.GameCreationScreenOnline) as GameCreationScreen).IsWaitingForGame();
        }

        // Utils

        com.zenmerix.Player GetPlayer(int aWwwId)
        {
            for (int i = 0; i < Persistence.CurrentGameDetails.Players.Count; i++)
            {
                com.zenmerix.Player player = Persistence.CurrentGameDetails.Players[i];
                if (player.WWWId == aWwwId)
                    return player;
            }
            return null;
        }

        /// <summary>
        /// Returns the joinable report with that id, or null.
        /// </summary>
        StatusReport GetStartedGameStatusReport(long aGameId)
        {
            for (int i = 0; i < StartedAndJoinableGameList.Count; i++)
            {
                StatusReport statusReport = StartedAndJoinableGameList[i];
                if (statusReport.GameId == aGameId)
                    return statusReport;
            }
            return null;
        }

        /// <summary>
        /// Collects every wrapper for a WWW id across all lists; the same object can appear twice
        /// when lists share it, which UpdatePresence tolerates.
        /// </summary>
        List<Player> GetPlayerInAllList(int aWwwId)
        {
            List<Player> players = new List<Player>();
            players.Add(GetFriend(aWwwId));
            players.Add(GetIgnore(aWwwId));
            players.Add(GetLobbyPlayer(aWwwId));
            players.Add(GameInfo.GetPlayerWithWwwId(aWwwId));
            if (ConnectedPlayer.DowPlayer != null && ConnectedPlayer.DowPlayer.WWWId == aWwwId)
                players.Add(ConnectedPlayer);

            players.RemoveAll(aPlayer => aPlayer == null);
            return players;
        }

        /// <summary>
        /// Returns the first wrapper whose raw player has that WWW id, or null.
        /// </summary>
        Player GetPlayerInList(int aWwwId, List<Player> aPlayerList)
        {
            for (int i = 0; i < aPlayerList.Count; i++)
            {
                Player player = aPlayerList[i];
                if (player.DowPlayer.WWWId == aWwwId)
                    return player;
            }
            return null;
        }
    }
}
