/*
 * Tracks the client's place in the server's lobby and keeps its player and game lists, driven by
 * the messages that arrive through ServerConnection.DidReceiveRequest. EnterLobby and ExitLobby
 * only set a transitional state and send a request. The state becomes InLobby or NotInLobby when
 * the server's LobbyEnteredRequest or LobbyExitedRequest reaches the handler. CreateGame, JoinGame
 * and LeaveGame use the connection's reply-matching SendRequest, so their callbacks fire on the
 * server broadcast that names the current player. Losing authentication clears the lobby and
 * remembers whether the player was in it, so the next authentication can enter it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.zenmerix;
using com.zenmerix.async;
using com.zenmerix.mm;
using TorsaNix.Utils;

namespace TorsaNix.Network.ScalableServer
{
    /// <summary>
    /// The lobby: entering and leaving it, the players and the open games it holds (the server
    /// sends both lists compressed), and creating, joining and leaving a game that has not
    /// started yet.
    /// </summary>
    public class LobbyWorkflow : IDisposable
    {
        #region Constants and members

        private const string _kModuleName = "LobbyWorkflow";

        /// <summary>
        /// Both dependencies are subscribed to in the constructor and unsubscribed in Dispose; this
        /// class never disposes them.
        /// </summary>
        private readonly ServerConnection _serverConnection;
        private readonly AuthenticationWorkflow _authenticationWorkflow;
        //! Whether the player was in the lobby when the authentication was lost
        private bool _wasInLobby;

        #endregion

        #region Events and properties

        public event Action EnteredLobby;
        public event Action ExitedLobby;
        /// <summary>
        /// Raised with the same list instance that LobbyPlayers then holds; each server list
        /// replaces it wholesale.
        /// </summary>
        public event Action<IList<Player>> LobbyPlayersUpdated;
        public event Action<IList<GameDetails>> LobbyGamesUpdated;
        //! A player (by WWWId) joined a game of the lobby
        public event Action<GameDetails, int> NewPlayer;
        public event Action<GameDetails, Player> PlayerLeftGame;

        //! Enter the lobby again once authenticated again, when it was in the lobby before
        public bool AutomaticallyEnterLobbyAgainAfterReAuthentication { get; set; } = true;

        /// <summary>
        /// Normally goes NotInLobby, EnteringLobby, InLobby, ExitingLobby and back to NotInLobby;
        /// _Exited resets it to NotInLobby from any state.
        /// </summary>
        public LobbyState LobbyState { get; private set; } = LobbyState.NotInLobby;
        public List<Player> LobbyPlayers { get; private set; } = new List<Player>();
        public List<GameDetails> LobbyGames { get; private set; } = new List<GameDetails>();

        #endregion

        #region Life cycle

        public LobbyWorkflow(ServerConnection serverConnection, AuthenticationWorkflow authenticationWorkflow)
        {
            _serverConnection = serverConnection;
            _authenticationWorkflow = authenticationWorkflow;
            // Every received message reaches the lobby handler, which ignores the request cases it
            // does not handle.
            _serverConnection.DidReceiveRequest += _ServerConnectionDidReceiveRequest;
            _authenticationWorkflow.Authenticated += _AuthenticationWorkflowDidAuthenticate;
            _authenticationWorkflow.DeAuthenticated += _AuthenticationWorkflowDidDeAuthenticate;
        }

        public void Dispose()
        {
            _serverConnection.DidReceiveRequest -= _ServerConnectionDidReceiveRequest;
            _authenticationWorkflow.Authenticated -= _AuthenticationWorkflowDidAuthenticate;
            _authenticationWorkflow.DeAuthenticated -= _AuthenticationWorkflowDidDeAuthenticate;
        }

        #endregion

        #region Lobby

        public void EnterLobby()
        {
            // Repeated calls while entering or already inside send nothing, so the server gets one
            // EnterLobbyRequest per entry.
            if (LobbyState == LobbyState.InLobby || LobbyState == LobbyState.EnteringLobby)
                return;
            // Without authentication the state is left unchanged, so a later call can try again.
            if (_authenticationWorkflow.AuthenticationState != AuthenticationState.Authenticated)
            {
                GalterixLogger.Warning(_kModuleName, "Not authenticated: cannot enter the lobby");
                return;
            }
            // The state only becomes InLobby when the server's LobbyEnteredRequest reaches
            // _ServerConnectionDidReceiveRequest.
            LobbyState = LobbyState.EnteringLobby;
            _serverConnection.SendRequest(new Message { EnterLobbyRequest = new EnterLobbyRequest() });
        }

        public void ExitLobby()
        {
            // An exit is also sent while the entry is still awaiting the server's answer.
            if (LobbyState == LobbyState.NotInLobby || LobbyState == LobbyState.ExitingLobby)
                return;
            LobbyState = LobbyState.ExitingLobby;
            _serverConnection.SendRequest(new Message { ExitLobbyRequest = new ExitLobbyRequest() });
        }

        #endregion

        #region Games of the lobby

        //! The server answers once the creator joined the game
        public void CreateGame(Action<ErrorCode?, GameDetails> callback, GameConfiguration configuration, string password)
        {
            // A null password is sent as an empty string, because Google.Protobuf string fields
            // reject null.
            var request = new LobbyCreateGameRequest { Configuration = configuration, Password = password ?? "" };
            // Game id 0 is passed because the game has no id yet, so an ErrorRequest carrying game
            // id 0 settles this call. The reply is the first LobbyGameCreatedRequest whose game
            // lists the current player.
            _serverConnection.SendRequest(new Message { LobbyCreateGameRequest = request }, 0,
                message => message.RequestCase == Message.RequestOneofCase.LobbyGameCreatedRequest && _IsMine(message.LobbyGameCreatedRequest.Game),
                message => callback(null, message.LobbyGameCreatedRequest.Game),
                errorCode => callback(errorCode, null));
        }

        //! The callback gets the game joined, or why joining was denied
        public void JoinGame(Action<ErrorCode?, LobbyJoinDeniedRequest.Types.JoinError?, GameDetails> callback, long gameId, string password)
        {
            // Read once, at sending time; it is 0 when no player is authenticated.
            int playerWWWId = _authenticationWorkflow.AuthenticatedPlayer?.WWWId ?? 0;
            // Either the broadcast of this player joining this game or a denial for this game ends
            // the wait; other players joining the same game are not replies.
            _serverConnection.SendRequest(new Message { LobbyJoinGameRequest = new LobbyJoinGameRequest { GameId = gameId, Password = password ?? "" } }, gameId,
                message => (message.RequestCase == Message.RequestOneofCase.LobbyNewPlayerRequest && message.LobbyNewPlayerRequest.Game?.GameId == gameId
                            && message.LobbyNewPlayerRequest.JoiningPlayer == playerWWWId)
                           || (message.RequestCase == Message.RequestOneofCase.LobbyJoinDeniedRequest && message.LobbyJoinDeniedRequest.GameId == gameId),
                message =>
                {
                    // A denial is not a transport error, so the error code is null and the cause
                    // goes in the second argument; in every branch exactly one of the three
                    // arguments carries a value.
                    if (message.RequestCase == Message.RequestOneofCase.LobbyJoinDeniedRequest)
                        callback(null, message.LobbyJoinDeniedRequest.Cause, null);
                    else
                        callback(null, null, message.LobbyNewPlayerRequest.Game);
                },
                errorCode => callback(errorCode, null, null));
        }

        public void LeaveGame(Action<ErrorCode?, GameDetails> callback, long gameId)
        {
            // The reply is the broadcast of this player leaving this game, compared by WWWId.
            int playerWWWId = _authenticationWorkflow.AuthenticatedPlayer?.WWWId ?? 0;
            _serverConnection.SendRequest(new Message { LobbyLeaveGameRequest = new LobbyLeaveGameRequest { GameId = gameId } }, gameId,
                message => message.RequestCase == Message.RequestOneofCase.LobbyPlayerLeftGameRequest && message.LobbyPlayerLeftGameRequest.Game?.GameId == gameId
                           && message.LobbyPlayerLeftGameRequest.LeavingPlayer?.WWWId == playerWWWId,
                message => callback(null, message.LobbyPlayerLeftGameRequest.Game),
                errorCode => callback(errorCode, null));
        }

        #endregion

        #region Private

        /// <summary>
        /// Runs for every dispatched message after any matching pending reply has had its callback,
        /// so a CreateGame or JoinGame callback runs before the lobby events for the same message.
        /// </summary>
        private void _ServerConnectionDidReceiveRequest(Message message, long packetId)
        {
            switch (message.RequestCase)
            {
                // Sets InLobby whatever the current state is, even if ExitLobby was called
                // meanwhile.
                case Message.RequestOneofCase.LobbyEnteredRequest:
                    LobbyState = LobbyState.InLobby;
                    GalterixLogger.Info(_kModuleName, "Entered the lobby");
                    EnteredLobby?.Invoke();
                    break;

                case Message.RequestOneofCase.LobbyExitedRequest:
                    _Exited();
                    break;

                case Message.RequestOneofCase.LobbyPlayerListRequest:
                    // The list arrives deflate-compressed inside the message; the decoded players
                    // are turned into full Player objects by _ToPlayer.
                    var playerList = ScalableServerHelper.GetObjectFromDeflateData<LobbyPlayerListRequest.Types.PlayerList>(message.LobbyPlayerListRequest.PlayerList.ToByteArray());
                    // When decoding returns null, the current list is kept and no event is raised.
                    if (playerList == null)
                        return;
                    LobbyPlayers = playerList.Players.Select(_ToPlayer).ToList();
                    LobbyPlayersUpdated?.Invoke(LobbyPlayers);
                    break;

                case Message.RequestOneofCase.LobbyGameListRequest:
                    var gameList = ScalableServerHelper.GetObjectFromDeflateData<GameList>(message.LobbyGameListRequest.GameList.ToByteArray());
                    if (gameList == null)
                        return;
                    // ToList gives LobbyGames its own list, separate from the protobuf repeated
                    // field.
                    LobbyGames = gameList.Games.ToList();
                    LobbyGamesUpdated?.Invoke(LobbyGames);
                    break;

                // Raised for every join broadcast, including the one that answers this player's
                // own JoinGame.
                case Message.RequestOneofCase.LobbyNewPlayerRequest:
                    NewPlayer?.Invoke(message.LobbyNewPlayerRequest.Game, message.LobbyNewPlayerRequest.JoiningPlayer);
                    break;

                case Message.RequestOneofCase.LobbyPlayerLeftGameRequest:
                    PlayerLeftGame?.Invoke(message.LobbyPlayerLeftGameRequest.Game, message.LobbyPlayerLeftGameRequest.LeavingPlayer);
                    break;
            }
        }

        /// <summary>
        /// True when the current player's WWWId is among the game's players; a null game is never
        /// counted as mine.
        /// </summary>
        private bool _IsMine(GameDetails game)
        {
            int playerWWWId = _authenticationWorkflow.AuthenticatedPlayer?.WWWId ?? 0;
            return game != null && game.Players.Any(player => player.WWWId == playerWWWId);
        }

        /// <summary>
        /// Copies the fields one by one; any Player field not set here keeps its default value.
        /// </summary>
        private static Player _ToPlayer(SmallPlayer smallPlayer)
        {
            return new Player
            {
                WWWId = smallPlayer.WWWId,
                Name = smallPlayer.Name,
                Karma = smallPlayer.Karma,
                RankScore = smallPlayer.RankScore,
                Rank = smallPlayer.Rank,
                NbGames = smallPlayer.NbGames,
                Language = smallPlayer.Language,
                PartnerUser = smallPlayer.PartnerUser,
                Avatar = smallPlayer.Avatar
            };
        }

        private void _Exited()
        {
            // Computed before the reset, so ExitedLobby is raised only when the player had
            // actually got into the lobby; an entry still pending ends silently.
            bool wasInLobby = LobbyState == LobbyState.InLobby || LobbyState == LobbyState.ExitingLobby;
            LobbyState = LobbyState.NotInLobby;
            // New lists rather than Clear, so lists handed out earlier through the update events
            // keep their contents.
            LobbyPlayers = new List<Player>();
            LobbyGames = new List<GameDetails>();
            if (wasInLobby)
                ExitedLobby?.Invoke();
        }

        private void _AuthenticationWorkflowDidAuthenticate()
        {
            // _wasInLobby is cleared after every authentication, so the lobby is re-entered at
            // most once per loss of authentication.
            if (_wasInLobby && AutomaticallyEnterLobbyAgainAfterReAuthentication)
                EnterLobby();
            _wasInLobby = false;
        }

        private void _AuthenticationWorkflowDidDeAuthenticate()
        {
            // Entering counts as being in the lobby, so an entry cut short is retried; this must
            // be read before _Exited resets the state.
            _wasInLobby = LobbyState == LobbyState.InLobby || LobbyState == LobbyState.EnteringLobby;
            _Exited();
        }

        #endregion
    }
}
