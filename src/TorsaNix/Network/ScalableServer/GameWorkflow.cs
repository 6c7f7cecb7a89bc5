using System;
using System.Collections.Generic;
using System.Linq;
using com.zenmerix;
using com.zenmerix.async;
using com.zenmerix.mm;
using Google.Protobuf;
using TorsaNix.Utils;

namespace TorsaNix.Network.ScalableServer
{
    /// <summary>
    /// The online games: the server's game events, handed on to the listeners, and the player's
    /// moves (committing an action, data sent to the other players, forfeit, game over). The
    /// presence of the players is followed for the game switched to.
    /// </summary>
    public class GameWorkflow : IDisposable
    {
        //! Presence of a player, in a game or as a player's state
        public enum Presence
        {
            unknown,
            absent,
            present,
            inGame,
            away,
            invisible,
            ingame,
            playingInRoom
        }

        #region Constants and members

        private const string _kModuleName = "GameWorkflow";

        private ServerConnection _serverConnection;
        private long _currentGameId;
        private readonly Dictionary<int, Presence> _presences = new Dictionary<int, Presence>();

        #endregion

        #region Events

        //! invited by (0 when the game starts), local player id, game
        public event Action<int, int, GameDetails> gameCreatedListener;
        //! game id, state, players, next player ids, turn index, invited by, player clock, user data, interruption data, pause time
        public event Action<long, byte[], List<Player>, List<int>, int, int, GameClock, List<PlayerPregameData>, List<PlayerPregameData>, int> actionRequiredListener;
        //! game id, state, offender id, players, next player ids, status, turn index, game status, user data
        public event Action<long, byte[], int, List<Player>, List<int>, PlayerTimeoutRequest.Types.PlayerStatus, int, GameStatus, List<PlayerPregameData>> playerTimeoutListener;
        //! game id, player id, became a robot, status
        public event Action<long, int, bool, PlayerTimeoutRequest.Types.PlayerStatus> playerReplacedListener;
        //! game id, data, sender
        public event Action<long, byte[], Player> clientDataListener;
        //! game id, aborting player ids, ranking updates, karma updates, data
        public event Action<long, List<int>, List<PlayerRankingUpdate>, List<KarmaUpdate>, byte[]> gameAbortedListener;
        //! game id, player id, aborted
        public event Action<long, int, bool> gameForfeitedListener;
        //! Presence changes in the current game, by local player id
        public event Action<Dictionary<int, Presence>> PresenceDidChange;

        #endregion

        #region Life cycle

        public void Init(ScalableServerManager scalableServerManager)
        {
            _serverConnection = scalableServerManager.ServerConnection;
            _serverConnection.DidReceiveRequest += _ServerConnectionDidReceiveRequest;
        }

        public void Dispose()
        {
            _serverConnection.DidReceiveRequest -= _ServerConnectionDidReceiveRequest;
        }

        #endregion

        #region Current game

        //! Makes this game the current one: the server reports its players' presence
        public void SwitchToGame(long gameId)
        {
            _currentGameId = gameId;
            _presences.Clear();
            _serverConnection.SendRequest(new Message { SwitchedToGameRequest = new SwitchedToGameRequest { GameId = gameId } });
        }

        public void LeaveGame(long gameId)
        {
            if (_currentGameId != gameId)
                return;
            _currentGameId = 0;
            _presences.Clear();
        }

        public Presence PlayerInGamePresence(int playerLocalId)
        {
            return _presences.TryGetValue(playerLocalId, out var presence) ? presence : Presence.unknown;
        }

        #endregion

        #region Moves

        //! Sends the state after the player's action with the players to play next
        public void CommitAction(Action<ErrorCode?> callback, long gameId, int playerId, byte[] nextState, List<int> nextPlayerIds, byte[] nextSummaryData)
        {
            var request = new CommitActionRequest
            {
                GameId = gameId,
                PlayerId = playerId,
                NextState = ByteString.CopyFrom(nextState),
                NextSummaryData = ByteString.CopyFrom(nextSummaryData)
            };
            request.NextPlayerIds.Add(nextPlayerIds);
            _serverConnection.SendRequest(new Message { CommitActionRequest = request }, gameId,
                message => message.RequestCase == Message.RequestOneofCase.ActionCommitedRequest && message.ActionCommitedRequest.GameId == gameId,
                message => callback(null),
                errorCode => callback(errorCode));
        }

        //! Sends data to the given players of the game; the server does not answer it
        public void MulticastData(Action<ErrorCode?> callback, long gameId, byte[] data, List<int> recipientIds, bool presentPlayersOnly)
        {
            var request = new MulticastDataRequest { GameId = gameId, Data = ByteString.CopyFrom(data), PresentPlayersOnly = presentPlayersOnly };
            request.RecipientIds.Add(recipientIds);
            callback(_serverConnection.SendRequest(new Message { MulticastDataRequest = request }) == 0 ? ErrorCode.WrongState : (ErrorCode?)null);
        }

        //! The callback tells whether the forfeit aborted the game
        public void GameForfeit(Action<ErrorCode?, bool?> callback, long gameId)
        {
            _serverConnection.SendRequest(new Message { GameForfeitRequest = new GameForfeitRequest { GameId = gameId } }, gameId,
                message => message.RequestCase == Message.RequestOneofCase.GameForfeitedRequest && message.GameForfeitedRequest.GameId == gameId,
                message => callback(null, message.GameForfeitedRequest.Aborted),
                errorCode => callback(errorCode, null));
        }

        //! Ends the game with its final scores; the server answers with the ranking and karma updates
        public void GameOver(Action<ErrorCode?, List<PlayerRankingUpdate>, List<KarmaUpdate>> callback, long gameId, List<FinalScore> finalScores)
        {
            var request = new GameOverRequest { GameId = gameId };
            request.FinalScores.Add(finalScores);
            _serverConnection.SendRequest(new Message { GameOverRequest = request }, gameId,
                message => message.RequestCase == Message.RequestOneofCase.GameOutcomeRequest && message.GameOutcomeRequest.GameId == gameId,
                message => callback(null, message.GameOutcomeRequest.RankingUpdate.ToList(), message.GameOutcomeRequest.KarmaUpdate.ToList()),
                errorCode => callback(errorCode, new List<PlayerRankingUpdate>(), new List<KarmaUpdate>()));
        }

        //! Tells the server that the player saw the outcome of the game
        public void GameOutcomeConfirmation(long gameId, int playerId)
        {
            _serverConnection.SendRequest(new Message { GameOutcomeConfirmationRequest = new GameOutcomeConfirmationRequest { GameId = gameId, PlayerId = playerId } });
        }

        public void PlayerClocksStatus(Action<ErrorCode?, List<StatusReport.Types.PlayerClock>> callback, long gameId)
        {
            _serverConnection.SendRequest(new Message { GetClocksRequest = new GetClocksRequest { GameId = gameId } }, gameId,
                message => message.RequestCase == Message.RequestOneofCase.ClocksStatusRequest && message.ClocksStatusRequest.GameId == gameId,
                message => callback(null, message.ClocksStatusRequest.Clock.ToList()),
                errorCode => callback(errorCode, new List<StatusReport.Types.PlayerClock>()));
        }

        #endregion

        #region Private

        private void _ServerConnectionDidReceiveRequest(Message message, long packetId)
        {
            switch (message.RequestCase)
            {
                case Message.RequestOneofCase.GameCreatedRequest:
                    var created = message.GameCreatedRequest;
                    GalterixLogger.Info(_kModuleName, $"Game {created.GameId} created (invited by {created.InvitedBy})");
                    gameCreatedListener?.Invoke(created.InvitedBy, created.LocalPlayerId, created.Details);
                    break;

                case Message.RequestOneofCase.ActionRequiredRequest:
                    var action = message.ActionRequiredRequest;
                    actionRequiredListener?.Invoke(action.GameId, action.State.ToByteArray(), action.Players.ToList(), action.NextPlayerIds.ToList(), action.TurnIndex,
                        action.InvitedBy, action.PlayerClock, action.UserData.ToList(), action.InterruptionData.ToList(), action.PauseTime);
                    break;

                case Message.RequestOneofCase.PlayerTimeoutRequest:
                    var timeout = message.PlayerTimeoutRequest;
                    playerTimeoutListener?.Invoke(timeout.GameId, timeout.State.ToByteArray(), timeout.OffenderId, timeout.Players.ToList(), timeout.NextPlayerIds.ToList(),
                        timeout.Status, timeout.TurnIndex, timeout.GameStatus, timeout.UserData.ToList());
                    break;

                case Message.RequestOneofCase.PlayerReplacedRequest:
                    var replaced = message.PlayerReplacedRequest;
                    playerReplacedListener?.Invoke(replaced.GameId, replaced.PlayerId, replaced.BecomeRobot, replaced.Status);
                    break;

                case Message.RequestOneofCase.ClientDataRequest:
                    var clientData = message.ClientDataRequest;
                    clientDataListener?.Invoke(clientData.GameId, clientData.Data.ToByteArray(), clientData.Sender);
                    break;

                case Message.RequestOneofCase.GameAbortedRequest:
                    var aborted = message.GameAbortedRequest;
                    gameAbortedListener?.Invoke(aborted.GameId, aborted.AbortingPlayerIds.ToList(), aborted.RankingUpdate.ToList(), aborted.KarmaUpdate.ToList(), aborted.Data.ToByteArray());
                    break;

                case Message.RequestOneofCase.GameForfeitedRequest:
                    var forfeited = message.GameForfeitedRequest;
                    gameForfeitedListener?.Invoke(forfeited.GameId, forfeited.PlayerId, forfeited.Aborted);
                    break;

                case Message.RequestOneofCase.PlayerPresenceUpdateRequest:
                    _UpdatePresences(message.PlayerPresenceUpdateRequest);
                    break;
            }
        }

        //! Reports the presences of the current game that changed
        private void _UpdatePresences(PlayerPresenceUpdateRequest update)
        {
            if (update.GameId != _currentGameId)
                return;

            var presences = new Dictionary<int, Presence>();
            foreach (int playerId in update.Absent)
                presences[playerId] = Presence.absent;
            foreach (int playerId in update.Present)
                presences[playerId] = Presence.present;
            foreach (int playerId in update.InGame)
                presences[playerId] = Presence.inGame;

            var changed = new Dictionary<int, Presence>();
            foreach (var presence in presences)
            {
                if (PlayerInGamePresence(presence.Key) != presence.Value)
                    changed[presence.Key] = presence.Value;
                _presences[presence.Key] = presence.Value;
            }
            if (changed.Count > 0)
                PresenceDidChange?.Invoke(changed);
        }

        #endregion
    }
}
