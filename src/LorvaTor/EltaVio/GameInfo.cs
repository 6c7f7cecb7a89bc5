/*
 * Keeps the roster and turn state of one match: seats keyed by position, the game state, the
 * configuration and whose turn it is. CreatePlayer fills the lowest free position and attaches a
 * human or AI agent. Players are then found by seat position offline or by network id online.
 * Server status reports feed RefreshReplacedPlayers and LoadGame, which fill the set of players to
 * replace. UpdateUserAllowedToPlay then decides which local id may act, and online it hands a
 * replaced player's turn to a present proxy. Each change of CurrentPlayerLocalId recomputes that
 * id before raising OnCurrentPlayerChanged.
 */
using Object = UnityEngine.Object;

using System;
using System.Collections.Generic;
using System.Linq;
using static TorsaNix.Network.ScalableServer.GameWorkflow;
using com.zenmerix;
using Newtonsoft.Json;
using System.Collections;
using TorsaNix.Utils;
using com.zenmerix.async;
using Google.Protobuf;
using RentaBex.WelviNor.Plugin.Manager.Persistence;
using RentaBex.WelviNor.Plugin.Domain.GameState;

namespace LorvaTor.EltaVio
{
    /// <summary>
    /// The GameInfo object will live during  the all game. (even if the user quit and launch later on)
    /// it stores player config, game states, etc.. 
    /// If the game is over, (the user quit not cancel) it should be saved, and sent with the a prematch action
    /// in order to rematch in the same game with the same player order
    /// </summary>
    [Serializable]
    public class GameInfo
    {
        #region Events
        /// <summary>
        /// Raised by the CurrentPlayerLocalId setter with the new CurrentPlayer, which may be null.
        /// </summary>
        [JsonIgnore]
        public Action<Player> OnCurrentPlayerChanged;
        #endregion

        #region Members

        /// <summary>
        /// Set by SetGameInfo and cleared by Reset.
        /// </summary>
        [JsonProperty]
        protected GameConfiguration m_GameConfiguration = null;

        //To check if the game data are correct, we need to know
        //the max player count of the current game.
        [JsonProperty]
        protected int m_MaxPlayerCount = 5;

        //Keep track of the current player forced to act by the server(timeout)
        [JsonProperty]
        private int m_CurrentPlayerLocalId;
        #endregion
        #region OnLine Members
        /// <summary>
        /// Ids whose turn is played by someone else: forfeiters, timed-out players, players who
        /// left, and players turned into robots.
        /// </summary>
        HashSet<int> m_PlayersToReplace = new HashSet<int>();
        /// <summary>
        /// Players resuming a synchronous game who are kept replaced until their turn is handed
        /// over. RefreshReplacedPlayers does not clear this set; only Reset,
        /// RemoveResumingSynchronousPlayer and ClearResumingSynchronousPlayers shrink it.
        /// </summary>
        HashSet<int> m_ResumingSynchronousPlayers = new HashSet<int>();
        #endregion

        #region Properties

        /// <summary>
        /// Keyed by seat position, which starts at 1 when positions come from GetNextFreePlayerPos.
        /// </summary>
        [JsonIgnore]
        protected Dictionary<int, Player> _Players = new Dictionary<int, Player>();
        
        /// <summary>
        /// Builds a new list on each read, so adding to or removing from the result does not change
        /// the roster.
        /// </summary>
        public IList<Player> Players => _Players.Values.ToList();

        public long GameID { get; set; }

        public GameConfiguration GameConfiguration => m_GameConfiguration;

        /// <summary>
        /// Holds a seat position offline and a network player id online, matching the lookup in
        /// GetPlayerWithLocalId.
        /// </summary>
        public virtual int CurrentPlayerLocalId
        {
            get => m_CurrentPlayerLocalId;
            set
            {
                // Setting the same value does nothing and raises no event.
                if (value == m_CurrentPlayerLocalId)
                    return;

                m_CurrentPlayerLocalId = value;
                // Recomputed before the event is raised, so handlers already see the updated
                // UserAllowedToPlayLocalID.
                UpdateUserAllowedToPlay();
                if (OnCurrentPlayerChanged != null)
                    OnCurrentPlayerChanged(CurrentPlayer);
            }
        }

        /// <summary>
        /// Null when no player matches the id, for example after Reset sets the id to -1.
        /// </summary>
        public Player CurrentPlayer => GetPlayerWithLocalId(CurrentPlayerLocalId);

        public bool IsOnline { get; set; }

        public bool IsRanked { get; set; }

        public GameState GameState;

        public bool ReloadingGame;

        /// <summary>
        /// Either a player local id or FORBIDDEN_PLAYER_ID; it is changed by
        /// UpdateUserAllowedToPlay and ForbidLocalPlayerToPlay.
        /// </summary>
        public int UserAllowedToPlayLocalID { get; protected set; }

        /// <summary>
        /// Matches no player, so AmIAllowedToPlay is false for a real id.
        /// </summary>
        public const int FORBIDDEN_PLAYER_ID = -1;

        #endregion Properties

        #region OnLine Method
        public void RefreshReplacedPlayers(StatusReport aStatusReport)
        {
            // The set is rebuilt from scratch on each report, so a player missing from this report
            // is no longer treated as replaced.
            m_PlayersToReplace.Clear();
            // The setter recomputes the allowed user while the set is still empty, so the set is
            // rebuilt below and the allowed user is recomputed again at the end.
            CurrentPlayerLocalId = aStatusReport.TurnId;

            foreach (var playerId in aStatusReport.Forfeiters)
            {
                m_PlayersToReplace.Add(playerId);
            }

            foreach (var playerId in aStatusReport.TimedOutPlayers)
            {
                m_PlayersToReplace.Add(playerId);
            }

            // Players who left count as replaced only in synchronous games.
            if (aStatusReport.Configuration.GameMode == GameConfiguration.Types.GameMode.Synchronous)
            {
                foreach (var playerId in aStatusReport.LeftPlayers)
                {
                    m_PlayersToReplace.Add(playerId);
                }

                // If it is this device's turn and its player is resuming, that player stays
                // replaced even though the set was just cleared.
                int myLocalId = GetMyPlayerLocalId();
                if (CurrentPlayerLocalId == myLocalId && IsPlayerResumingSynchronousGame(myLocalId))
                {
                    ReplacePlayerByAI(myLocalId);
                }
            }

            // Applies the rebuilt set. Example: online, turn id 2, player 2 timed out, player 1 in
            // game and not replaced: the allowed user becomes 1.
            UpdateUserAllowedToPlay();
        }

        /// <summary>
        /// With becomeRobot the player is kept replaced. Otherwise a player whose turn is running
        /// is kept replaced as resuming until the turn changes hands, and any other player is taken
        /// out of the replaced set at once.
        /// </summary>
        public void OnPlayerReplaced(int playerId, bool becomeRobot)
        {
            if (becomeRobot)
            {
                ReplacePlayerByAI(playerId);
            }
            else
            {
                if (CurrentPlayerLocalId == playerId)
                {
                    AddResumingSynchronousPlayer(playerId);
                }
                else
                {
                    RemoveFromToReplace(playerId);
                }
            }
        }

        public bool IsPlayerReplaced(int playerId)
        {
            return m_PlayersToReplace.Contains(playerId);
        }

        /// <summary>
        /// Adding an id that is already present has no effect on the set.
        /// </summary>
        public void ReplacePlayerByAI(int aPlayerID)
        {
            m_PlayersToReplace.Add(aPlayerID);

            // The allowed user is recomputed only when the replaced id is the one currently
            // allowed to act; otherwise UserAllowedToPlayLocalID stays as it is.
            if (aPlayerID == UserAllowedToPlayLocalID)
            {
                // The replaced player was acting as a proxy for someone else. If that current
                // player was resuming, it is removed from both sets before the recompute, so it
                // may act for itself again.
                if (aPlayerID != CurrentPlayerLocalId)
                {
                    RemoveResumingSynchronousPlayer(CurrentPlayerLocalId);
                }

                UpdateUserAllowedToPlay();
            }
        }

        private void RemoveFromToReplace(int aPlayerID)
        {
            if (!m_PlayersToReplace.Contains(aPlayerID))
                return;

            m_PlayersToReplace.Remove(aPlayerID);
        }

        /// <summary>
        /// Uses a proxy only online. Offline the current player is always allowed, because one
        /// device plays every seat.
        /// </summary>
        public void UpdateUserAllowedToPlay()
        {

            if (IsOnline && m_PlayersToReplace.Contains(CurrentPlayerLocalId))
            {
                UserAllowedToPlayLocalID = GetOnlineProxyForCurrentPlayer();
            }
            else
            {
                UserAllowedToPlayLocalID = CurrentPlayerLocalId;
            }

            AsmoLogger.Debug("GameInfo", String.Format("The player allowed to play has changed: CurrentPlayerLocalId: {0}, UserAllowedToPlayLocalID: {1}",
                CurrentPlayerLocalId,
                UserAllowedToPlayLocalID));
        }

        /// <summary>
        /// Picks the first key, in dictionary enumeration order, of a player who is in game, not
        /// replaced and not the current player.
        /// </summary>
        private int GetOnlineProxyForCurrentPlayer()
        {
            int proxyId = _Players.Keys.FirstOrDefault(playerID => playerID != CurrentPlayerLocalId
            && _Players[playerID].Presence == Presence.inGame
            && !m_PlayersToReplace.Contains(playerID));

            // FirstOrDefault yields 0 when no key matches, and 0 and negative keys are mapped to
            // FORBIDDEN_PLAYER_ID.
            return proxyId > 0 ? proxyId : FORBIDDEN_PLAYER_ID;
        }

        /// <summary>
        /// Lasts until the next call to UpdateUserAllowedToPlay, which the CurrentPlayerLocalId
        /// setter, RefreshReplacedPlayers and ReplacePlayerByAI trigger.
        /// </summary>
        public void ForbidLocalPlayerToPlay()
        {
            UserAllowedToPlayLocalID = FORBIDDEN_PLAYER_ID;
        }

        /// <summary>
        /// Offline, GetMyPlayerLocalId returns the current player, so this holds unless
        /// ForbidLocalPlayerToPlay ran since the last update.
        /// </summary>
        public bool AmIAllowedToPlay()
        {
            return GetMyPlayerLocalId() == UserAllowedToPlayLocalID;
        }

        /// <summary>
        /// The player is replaced first so that the allowed-user check in ReplacePlayerByAI runs
        /// before the player is marked as resuming.
        /// </summary>
        private void AddResumingSynchronousPlayer(int aPlayerID)
        {
            ReplacePlayerByAI(aPlayerID);
            m_ResumingSynchronousPlayers.Add(aPlayerID);
        }

        /// <summary>
        /// Does nothing for a player who is not resuming. This method does not recompute the
        /// allowed user.
        /// </summary>
        private void RemoveResumingSynchronousPlayer(int aPlayerID)
        {
            if (!IsPlayerResumingSynchronousGame(aPlayerID))
                return;

            m_ResumingSynchronousPlayers.Remove(aPlayerID);
            RemoveFromToReplace(aPlayerID);
        }

        public bool IsPlayerResumingSynchronousGame(int aPlayerID)
        {
            return m_ResumingSynchronousPlayers.Contains(aPlayerID);
        }

        public void ClearResumingSynchronousPlayers()
        {
            // Takes the first id and removes it on each pass, because removing inside a foreach
            // over the HashSet would throw InvalidOperationException.
            while (m_ResumingSynchronousPlayers.Any())
            {
                var firstPlayerId = m_ResumingSynchronousPlayers.First();
                RemoveResumingSynchronousPlayer(firstPlayerId);
            }
        }

        #endregion
        /// <summary>
        /// CreateGameState is virtual, so an override runs here before the derived constructor body
        /// and cannot rely on fields assigned in that body.
        /// </summary>
        public GameInfo()
    	{
    		GameState = CreateGameState();
    	}
        /// <summary>
        /// False when the server persistence holds no current game details.
        /// </summary>
        public bool IsAsynchronousGame()
        {
            CommonGameDetails _gameDetails = AsmodeeManager.Instance.ServerConnectionHandler.Persistence.CurrentGameDetails;
            return _gameDetails != null && _gameDetails.Configuration.GameMode == GameConfiguration.Types.GameMode.Asynchronous;
        }

        public virtual void Reset()
        {
            IsOnline = false;
            IsRanked = false;
            ReloadingGame = false;
            _Players.Clear();
            m_PlayersToReplace.Clear();
            m_ResumingSynchronousPlayers.Clear();
            m_GameConfiguration = null;
            GameID = 0;
            // The game state is created through CreateGameState, so an override of that method
            // applies after a reset.
            GameState = CreateGameState();
            // Runs after _Players is cleared, so if the id was not already -1 the setter raises
            // OnCurrentPlayerChanged with a null player.
            CurrentPlayerLocalId = -1;
        }

        /// <summary>
        /// Offline, the local device plays whoever's turn it is, so the current player is returned.
        /// </summary>
        public int GetMyPlayerLocalId()
        {
            if (!IsOnline)
            {
                return CurrentPlayerLocalId;
            }
            else
            {
                return AsmodeeManager.Instance.ServerConnectionHandler.MyLocalId;
            }
        }

        
        public void SetGameInfo(GameConfiguration aGameConfiguration, long aGameID)
        {
            m_GameConfiguration = aGameConfiguration;
            GameID = aGameID;
        }

        #region RematchOperation

        [Obsolete("Use LoadGame instead.")]
        public virtual void PopulateDataOnStatusReport(StatusReport aStatusReport)
        {
            AsmoLogger.Debug("Online", "PopulateDataOnStatusReport : " + aStatusReport.NextPlayerIds);
            SetNextPlayers(aStatusReport.NextPlayerIds.ToList());
        }

        public void SetNextPlayers(List<int> aNextPlayers)
        {
            // Example: a list of 3, 1, 2 is logged as "3, 1, 2".
            AsmoLogger.Debug("Online", "Setting next players -- Set Next Players=" + string.Join(", ", new List<int>(aNextPlayers).ConvertAll(i => i.ToString()).ToArray()));
            GameState.Base.NextPlayers = aNextPlayers;
            // The first entry of the list becomes the current player. With an empty list there is
            // no entry 0 to read.
            CurrentPlayerLocalId = GetFirstPlayerLocalId();
        }

        #endregion
        /// <summary>
        /// Reuses the first human seat that has no network player. When there is no such seat, or
        /// the incoming player is null, a new absent human seat is created at the next free
        /// position.
        /// </summary>
        public void OnPlayerOnlineJoin(com.zenmerix.Player aDowPlayer)
        {
            var dowPlayer = GetNextFreePlayerHuman();
            if (dowPlayer == null || aDowPlayer == null)
            {
                dowPlayer = CreatePlayer(aDowPlayer, EAgentType.Human, Presence.absent);
            }

            dowPlayer.DowPlayer = aDowPlayer;
        }

        public void OnPlayerOnlineLeave(com.zenmerix.Player aDowPlayer)
        {
            var player = GetPlayerWithWwwId(aDowPlayer.WWWId);
            if (player != null)
            {
                player.DowPlayer = null;
            }

            // Once no seat has a network player attached, including when there are no seats at
            // all, the whole match state is reset.
            if (IsGameEmpty())
            {
                Reset();
            }
        }

        /// <summary>
        /// Create a Player with a given agent type
        /// </summary>
        /// <param name="aDowPlayer"></param>
        /// <param name="aAgentType"></param>
        /// <param name="aName">Name.</param>
        public virtual Player CreatePlayer(com.zenmerix.Player aDowPlayer, EAgentType aAgentType, Presence aPresence, string aName = "")
        {
            // When positions 1 to m_MaxPlayerCount are all taken, the position is -1 and the
            // player is stored under key -1.
            return CreatePlayer(aDowPlayer, GetNextFreePlayerPos(), aAgentType, aPresence, aName);
        }

        public virtual Player CreatePlayer(com.zenmerix.Player aDowPlayer, int aPlayerPos, EAgentType aAgentType, Presence aPresence, string aName = "")
        {
            return AddPlayer(new Player(aDowPlayer, aPresence, aName), aPlayerPos, aAgentType);
        }

        /// <summary>
        /// Adds a player to the system with a given agent
        /// </summary>
        /// <returns>The player.</returns>
        /// <param name="aPlayer"></param>
        /// <param name="aAgentType">Player.</param>
        public virtual Player AddPlayer(Player aPlayer, EAgentType aAgentType)
        {
            return AddPlayer(aPlayer, GetNextFreePlayerPos(), aAgentType);
        }

        public virtual Player AddPlayer(Player aPlayer, int aPlayerPos, EAgentType aAgentType)
        {
            // Other agent types leave aPlayer.Agent unchanged.
            switch (aAgentType)
            {
                case EAgentType.Human:
                    aPlayer.Agent = new HumanAgent(aPlayer);
                    break;
                case EAgentType.AI:
                    aPlayer.Agent = new AiAgent(aPlayer);
                    break;
            }

            return AddPlayer(aPlayer, aPlayerPos);
        }

        /// <summary>
        /// Adds a player to the system
        /// </summary>
        /// <returns>The player.</returns>
        /// <param name="aPlayer"></param>
        public Player AddPlayer(Player aPlayer, int aPlayerPos)
        {
            // An existing player at this position is overwritten without notice.
            _Players[aPlayerPos] = aPlayer;
            return aPlayer;
        }

        /// <summary>
        /// Removes a player already added to the system
        /// </summary>
        public virtual void RemovePlayer(int aPlayerPos)
        {
            // Removing an unknown position, such as the -1 that the WWWId lookups return when
            // nothing matches, is a no-op unless a player is stored under that key.
            if (!_Players.ContainsKey(aPlayerPos))
                return;

            _Players.Remove(aPlayerPos);
        }

        public virtual void RemovePlayer(com.zenmerix.Player aDowPlayer)
        {
            RemovePlayer(GetPlayerPosWithWwwId(aDowPlayer.WWWId));
        }

        public virtual void RemovePlayer(Player aPlayer)
        {
            // The player must have a network player attached, because its WWWId is read directly.
            RemovePlayer(GetPlayerPosWithWwwId(aPlayer.DowPlayer.WWWId));
        }

        public int GetMaxPlayer()
        {
            return m_MaxPlayerCount;
        }

        /// <summary>
        /// Matches on the WWWId of the player connected to the server, so it can find a player only
        /// when that connection exists.
        /// </summary>
        public Player GetMyPlayer()
        {
            foreach (var item in _Players.Values)
            {
                // Seats without a network player attached are skipped.
                if (item.DowPlayer != null && item.DowPlayer.WWWId == AsmodeeManager.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.WWWId)
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Online this returns the network id, and the player must have a DowPlayer. Offline it
        /// returns the dictionary key found by reference, or -1.
        /// </summary>
        public int GetLocalIDWithPlayer(Player aPlayer)
        {
            if (IsOnline)
            {
                return aPlayer.DowPlayer.Id;
            }

            foreach (var item in _Players)
            {
                if (item.Value == aPlayer)
                    return item.Key;
            }

            return -1;
        }

        /// <summary>
        /// Mirrors GetLocalIDWithPlayer: online ids are matched against DowPlayer.Id, offline ids
        /// are treated as seat positions.
        /// </summary>
        public Player GetPlayerWithLocalId(int aLocalId)
        {
            if (IsOnline)
            {
                foreach (var player in _Players.Values)
                {
                    if (player.DowPlayer != null && player.DowPlayer.Id == aLocalId)
                        return player;
                }
            }
            else
            {
                if (_Players.ContainsKey(aLocalId))
                {
                    return _Players[aLocalId];
                }
            }

            return null;
        }

        public Player GetPlayerWithWwwId(int aWwwId)
        {
            return GetPlayerWithWwwId(_Players.Values.ToList(), aWwwId);
        }

        /// <summary>
        /// Returns the first match in list order and skips entries without a network player.
        /// </summary>
        public static Player GetPlayerWithWwwId(List<Player> players, int aWwwId)
        {
            foreach (var player in players)
            {
                if (player.DowPlayer != null && player.DowPlayer.WWWId == aWwwId)
                {
                    return player;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the player pos with www.
        /// </summary>
        /// <returns>The player pos with www.</returns>
        /// <param name="aWwwId">A www identifier.</param>
        public int GetPlayerPosWithWwwId(int aWwwId)
        {
            // Returns -1 when no seat carries this WWWId.
            foreach (var item in _Players)
            {
                if (item.Value.DowPlayer != null && item.Value.DowPlayer.WWWId == aWwwId)
                {
                    return item.Key;
                }
            }

            return -1;
        }

        public int GetPlayerCount()
        {
            return _Players.Values.Count;
        }

        /// <summary>
        /// Only seats with a HumanAgent qualify; an AI seat without a network player is never
        /// returned.
        /// </summary>
        public Player GetNextFreePlayerHuman()
        {
            foreach (var item in _Players.Values)
            {
                if (item.DowPlayer == null && item.Agent is HumanAgent)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Requires the exact runtime type, while the generic version also accepts subclasses of T.
        /// Both return false for an unknown position.
        /// </summary>
        [Obsolete("Use the generic version of this method instead.")]
        public bool IsPlayerAgentType(int aPlayerPos, Type aType)
        {
            if (!_Players.ContainsKey(aPlayerPos))
                return false;

            return _Players[aPlayerPos].Agent.GetType() == aType;
        }

        public bool IsPlayerAgentType<T>(int aPlayerPos) where T : BaseAgent
        {
            if (!_Players.ContainsKey(aPlayerPos))
            {
                return false;
            }

            return _Players[aPlayerPos].Agent is T;
        }

        public void UpdateCurrentPlayerClock()
        {
            if (CurrentPlayer == null)
            {
                return;
            }

            CurrentPlayer.UpdateClock();
        }

        /// <summary>
        /// Returns the first id of the next players contained in the server game data structure
        /// </summary>
        public int GetFirstPlayerLocalId()
        {
            // Reads entry 0 of the next-players list held in the game state's base.
            return GameState.Base.NextPlayers[0];
        }

        /// <summary>
        /// Rebuilds the match from a server report: reset, then game state, then players, then turn
        /// order.
        /// </summary>
        public void LoadGame(StatusReport aGameData, ServerConnectionHandler aServerConnectionHandler)
        {
            // Reset creates a fresh GameState, so the deserialized base and summary below go into
            // the new state.
            Reset();


            // Missing or empty data leaves the fresh state's base in place.
            if (aGameData.Data != null && aGameData.Data.Length > 0)
            {
                GameState.Base = aServerConnectionHandler.DeserializeProtoBufData<GameStateBase>(aGameData.Data.ToByteArray());
            }

            if (aGameData.SummaryData != null && aGameData.SummaryData.Length > 0)
            {
                TerraformingMarsProto.StateSummary stateSummary = new TerraformingMarsProto.StateSummary();
                stateSummary.MergeFrom(aGameData.SummaryData);
                GameState.StateSummary = stateSummary;
            }

            foreach (var player in aGameData.Players)
            {
                var agentType = EAgentType.Human;
                var agentPresence = Presence.absent;
                // Entries with a WWWId of zero or less become AI seats that count as in game. The
                // others become human seats marked absent until they join. Positions are assigned
                // from 1 in report order.
                if (player.WWWId <= 0)
                {
                    agentType = EAgentType.AI;
                    agentPresence = Presence.inGame;
                }
                CreatePlayer(player, agentType, agentPresence);
            }
            // Runs after the players exist, so the setter's CurrentPlayer lookup and the event can
            // find the player.
            SetNextPlayers(aGameData.NextPlayerIds.ToList());
        }

        #region ByteSerialization

        /// <summary>
        /// Passes the whole object to ByteConverter; GameConfigurationData stores the result in
        /// GameInfoData.
        /// </summary>
        public virtual byte[] GetGameInfoByteData()
        {
            return ByteConverter.ObjectToByteArray(this);
        }

        #endregion

        /// <summary>
        /// Called from the constructor and from Reset; subclasses override it to supply their own
        /// state type.
        /// </summary>
        protected virtual GameState CreateGameState()
        {
            return new GameState(this);
        }

        /// <summary>
        /// Returns the next free id for a player
        /// </summary>
        private int GetNextFreePlayerPos()
        {
            // Returns the lowest unused position from 1 to m_MaxPlayerCount, or -1 when all are
            // taken. Example: keys 1, 2 and 4 with a maximum of 5 give 3.
            for (int i = 1; i <= m_MaxPlayerCount; i++)
            {
                if (!_Players.ContainsKey(i))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// True when no seat has a network player, which includes a roster with no seats.
        /// </summary>
        private bool IsGameEmpty()
        {
            foreach (var player in _Players.Values)
            {
                if (player.DowPlayer != null)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
