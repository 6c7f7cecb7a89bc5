/*
 * Handles the scalable server traffic that belongs to neither lobby nor game, using the
 * ServerConnection and AuthenticationWorkflow that Init takes from ScalableServerManager. Each
 * request method sends a Message and gives SendRequest a predicate that picks the matching reply,
 * plus success and error callbacks. Unsolicited presence updates, statistics and invitation
 * answers arrive through DidReceiveRequest. Presence is cached per WWWId, fed by the buddy list
 * and partial updates, and reported only for players whose value changed. Sign-out clears the
 * cache and reports the statistics as null.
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
    /// What the scalable server tells outside of the lobby and of a game: buddies and ignored
    /// players, the presence of the players registered for it, the server statistics, the games
    /// the player takes part in and the invitations to them.
    /// </summary>
    public class GeneralWorkflow : IDisposable
    {
        #region Nested types

        //! Presence of a registered player, as the server reports it
        public enum Presence
        {
            /// <summary>
            /// PlayerPresence returns this for a player with no recorded presence.
            /// </summary>
            unknown,
            absent,
            present
        }

        public struct Buddy
        {
            public Player player;
        }

        public struct ServerStatistics
        {
            public int hostedGames;
            public int players;
            public int connectedPlayers;
        }

        #endregion

        #region Constants and members

        private const string _kModuleName = "GeneralWorkflow";

        /// <summary>
        /// Set by Init, which must run before any other member because they all use these two
        /// fields.
        /// </summary>
        private ServerConnection _serverConnection;
        private AuthenticationWorkflow _authenticationWorkflow;
        /// <summary>
        /// Holds the last reported presence by WWWId. Entries go when a player is unregistered, and
        /// all of them go on sign-out.
        /// </summary>
        private readonly Dictionary<int, Presence> _presences = new Dictionary<int, Presence>();

        #endregion

        #region Events and properties

        //! The players whose presence changed, with their new presence
        public event Action<IDictionary<int, Presence>> PresenceDidChange;
        //! null once the statistics are no longer known (signed out)
        public event Action<ServerStatistics?> ServerStatisticsDidChange;
        //! An invitee answered an invitation: game id, invitee, accepted
        public event Action<long, Player, bool> invitationAnsweredListener;

        #endregion

        #region Life cycle

        /// <summary>
        /// Subscribes to incoming requests and to sign-out, and Dispose detaches both.
        /// </summary>
        public void Init(ScalableServerManager scalableServerManager)
        {
            _serverConnection = scalableServerManager.ServerConnection;
            _authenticationWorkflow = scalableServerManager.AuthenticationWorkflow;
            _serverConnection.DidReceiveRequest += _ServerConnectionDidReceiveRequest;
            _authenticationWorkflow.DeAuthenticated += _AuthenticationWorkflowDidDeAuthenticate;
        }

        public void Dispose()
        {
            _serverConnection.DidReceiveRequest -= _ServerConnectionDidReceiveRequest;
            _authenticationWorkflow.DeAuthenticated -= _AuthenticationWorkflowDidDeAuthenticate;
        }

        #endregion

        #region Presence

        //! Asks the server to report the presence of these players (by WWWId)
        public void RegisterPresence(List<int> playerWWWIds)
        {
            if (playerWWWIds.Count == 0)
                return;
            // Nothing is recorded here, because _presences changes only when presence messages
            // arrive.
            var request = new RegisterPresenceRequest();
            request.PlayerIds.Add(playerWWWIds);
            _serverConnection.SendRequest(new Message { RegisterPresenceRequest = request });
        }

        //! Stops the reports for these players; their presence is no longer known
        public void UnregisterPresence(List<int> playerWWWIds)
        {
            if (playerWWWIds.Count == 0)
                return;
            var request = new UnregisterPresenceRequest();
            request.PlayerIds.Add(playerWWWIds);
            _serverConnection.SendRequest(new Message { UnregisterPresenceRequest = request });
            // The cached entries are removed without a PresenceDidChange event, so PlayerPresence
            // then answers unknown.
            foreach (int playerWWWId in playerWWWIds)
                _presences.Remove(playerWWWId);
        }

        public void SubscribePresenceService()
        {
            _serverConnection.SendRequest(new Message { SubscribePresenceRequest = new SubscribePresenceServiceRequest() });
        }

        /// <summary>
        /// Answers from the cache only and never asks the server.
        /// </summary>
        public Presence PlayerPresence(int playerWWWId)
        {
            return _presences.TryGetValue(playerWWWId, out var presence) ? presence : Presence.unknown;
        }

        #endregion

        #region Server statistics

        //! Asks for the statistics once, or for every change when subscribing
        public void AskServerStatistics(bool subscribe)
        {
            // Replies, whether one-off or subscribed, arrive as ServerStatisticsRequest messages
            // and raise ServerStatisticsDidChange.
            _serverConnection.SendRequest(new Message { AskServerStatisticsRequest = new AskServerStatisticsRequest { Subscribe = subscribe } });
        }

        #endregion

        #region Buddies and ignored players

        //! The buddies, whose presence is then reported as it changes
        public void GetBuddyList(Action<ErrorCode?, List<Buddy>> callback)
        {
            // The predicate takes the first AsyncBuddyListContentRequest as the reply. On error,
            // the callback gets an empty list.
            _serverConnection.SendRequest(new Message { AsyncBuddyListRequest = new AsyncBuddyListRequest { Subscribe = true } }, 0,
                message => message.RequestCase == Message.RequestOneofCase.AsyncBuddyListContentRequest,
                message =>
                {
                    // A reply without a list counts as an empty one.
                    var buddies = message.AsyncBuddyListContentRequest.Buddies ?? new AsyncBuddyList();
                    // A listed player is present when Present holds its WWWId, otherwise absent.
                    // For example, players 7 and 9 with Present holding 9 give {7: absent, 9:
                    // present}. A WWWId listed twice makes ToDictionary throw.
                    var presences = buddies.Player.ToDictionary(player => player.WWWId,
                        player => buddies.Present.Contains(player.WWWId) ? Presence.present : Presence.absent);
                    // Runs before the callback, so PresenceDidChange fires first and
                    // PlayerPresence already gives the new values inside the callback.
                    _UpdatePresences(presences);
                    callback(null, buddies.Player.Select(player => new Buddy { player = player }).ToList());
                },
                errorCode => callback(errorCode, new List<Buddy>()));
        }

        public void GetIgnoreList(Action<ErrorCode?, List<Player>> callback)
        {
            // A reply without a list gives an empty player list, and an error also gives an empty
            // list.
            _serverConnection.SendRequest(new Message { AsyncIgnoreListRequest = new AsyncIgnoreListRequest() }, 0,
                message => message.RequestCase == Message.RequestOneofCase.AsyncIgnoreListContentRequest,
                message => callback(null, (message.AsyncIgnoreListContentRequest.Ignores ?? new AsyncIgnoreList()).Player.ToList()),
                errorCode => callback(errorCode, new List<Player>()));
        }

        public void AddBuddy(Action<ErrorCode?, Player> callback, int playerWWWId)
        {
            var request = new AsyncBuddyManagementRequest { Operation = AsyncBuddyManagementRequest.Types.Operation.Add, Buddy = new AsyncBuddy { PlayerId = playerWWWId } };
            // The reply must name the same WWWId, so a reply for adding some other player does not
            // complete this call.
            _serverConnection.SendRequest(new Message { AsyncBuddyManagementRequest = request }, 0,
                message => message.RequestCase == Message.RequestOneofCase.AsyncBuddyAddedRequest && message.AsyncBuddyAddedRequest.AddedBuddy?.WWWId == playerWWWId,
                message => callback(null, message.AsyncBuddyAddedRequest.AddedBuddy),
                errorCode => callback(errorCode, null));
        }

        public void RemoveBuddy(Action<ErrorCode?> callback, int playerWWWId)
        {
            var request = new AsyncBuddyManagementRequest { Operation = AsyncBuddyManagementRequest.Types.Operation.Remove, Buddy = new AsyncBuddy { PlayerId = playerWWWId } };
            // The reply is matched on the removed buddy's PlayerId, for the same reason as in
            // AddBuddy.
            _serverConnection.SendRequest(new Message { AsyncBuddyManagementRequest = request }, 0,
                message => message.RequestCase == Message.RequestOneofCase.AsyncBuddyRemovedRequest && message.AsyncBuddyRemovedRequest.RemovedBuddy?.PlayerId == playerWWWId,
                message => callback(null),
                errorCode => callback(errorCode));
        }

        public void AddIgnore(Action<ErrorCode?, Player> callback, int playerWWWId)
        {
            var request = new AsyncIgnoreManagementRequest { Operation = AsyncIgnoreManagementRequest.Types.Operation.Add, Ignore = new AsyncIgnore { PlayerId = playerWWWId } };
            // Adding and removing an ignore match replies on WWWId and PlayerId the same way as
            // the buddy calls.
            _serverConnection.SendRequest(new Message { AsyncIgnoreManagementRequest = request }, 0,
                message => message.RequestCase == Message.RequestOneofCase.AsyncIgnoreAddedRequest && message.AsyncIgnoreAddedRequest.AddedIgnore?.WWWId == playerWWWId,
                message => callback(null, message.AsyncIgnoreAddedRequest.AddedIgnore),
                errorCode => callback(errorCode, null));
        }

        public void RemoveIgnore(Action<ErrorCode?> callback, int playerWWWId)
        {
            var request = new AsyncIgnoreManagementRequest { Operation = AsyncIgnoreManagementRequest.Types.Operation.Remove, Ignore = new AsyncIgnore { PlayerId = playerWWWId } };
            _serverConnection.SendRequest(new Message { AsyncIgnoreManagementRequest = request }, 0,
                message => message.RequestCase == Message.RequestOneofCase.AsyncIgnoreRemovedRequest && message.AsyncIgnoreRemovedRequest.RemovedIgnore?.PlayerId == playerWWWId,
                message => callback(null),
                errorCode => callback(errorCode));
        }

        #endregion

        #region Games and invitations

        //! The status of every game the player takes part in
        public void GetCurrentGamesInformation(Action<ErrorCode?, List<StatusReport>> callback)
        {
            // Any GameStatusReportRequest is taken as the reply, and an error gives an empty list.
            _serverConnection.SendRequest(new Message { WhatsNewPussycatRequest = new WhatsNewPussycatRequest() }, 0,
                message => message.RequestCase == Message.RequestOneofCase.GameStatusReportRequest,
                message => callback(null, message.GameStatusReportRequest.Reports.ToList()),
                errorCode => callback(errorCode, new List<StatusReport>()));
        }

        public void GetGameInformation(Action<ErrorCode?, StatusReport> callback, long gameId)
        {
            // Only a report list that includes this game id matches, which ensures First in the
            // success callback finds it. The game id is also passed as SendRequest's second
            // argument, where the other calls pass 0.
            _serverConnection.SendRequest(new Message { WhatsNewPussycatRequest = new WhatsNewPussycatRequest { GameId = gameId } }, gameId,
                message => message.RequestCase == Message.RequestOneofCase.GameStatusReportRequest && message.GameStatusReportRequest.Reports.Any(report => report.GameId == gameId),
                message => callback(null, message.GameStatusReportRequest.Reports.First(report => report.GameId == gameId)),
                errorCode => callback(errorCode, null));
        }

        //! Creates a game to which the friends (by WWWId, 0 for a robot) are invited
        public void EngageGameWithFriends(Action<ErrorCode?, GameDetails> callback, GameConfiguration configuration, List<int> friends)
        {
            // The configuration is sent as given, and the friend ids are copied into the request
            // in list order.
            var request = new EngageGameWithFriendsRequest { Configuration = configuration };
            request.Friends.Add(friends);
            // Only a GameCreatedRequest whose InvitedBy is not 0 is taken as the reply.
            _serverConnection.SendRequest(new Message { EngageGameWithFriendsRequest = request }, 0,
                message => message.RequestCase == Message.RequestOneofCase.GameCreatedRequest && message.GameCreatedRequest.InvitedBy != 0,
                message => callback(null, message.GameCreatedRequest.Details),
                errorCode => callback(errorCode, null));
        }

        public void AnswerInvitation(Action<ErrorCode?> callback, long gameId, bool accept)
        {
            // Matched on the game id, so answers about other games do not complete this call. The
            // reply is the same message kind that _ServerConnectionDidReceiveRequest passes to
            // invitationAnsweredListener.
            _serverConnection.SendRequest(new Message { AnswerInvitationRequest = new AnswerInvitationRequest { GameId = gameId, Accept = accept } }, gameId,
                message => message.RequestCase == Message.RequestOneofCase.InvitationAnsweredRequest && message.InvitationAnsweredRequest.GameId == gameId,
                message => callback(null),
                errorCode => callback(errorCode));
        }

        #endregion

        #region Private

        private void _ServerConnectionDidReceiveRequest(Message message, long packetId)
        {
            switch (message.RequestCase)
            {
                // Absent ids are written before present ones, so an id in both lists ends up
                // present. For example, Absent {3, 4} with Present {4} gives {3: absent, 4:
                // present}.
                case Message.RequestOneofCase.AsyncBuddyPresencePartialUpdateRequest:
                    var update = message.AsyncBuddyPresencePartialUpdateRequest;
                    var presences = new Dictionary<int, Presence>();
                    foreach (int playerWWWId in update.Absent)
                        presences[playerWWWId] = Presence.absent;
                    foreach (int playerWWWId in update.Present)
                        presences[playerWWWId] = Presence.present;
                    _UpdatePresences(presences);
                    break;

                case Message.RequestOneofCase.ServerStatisticsRequest:
                    var statistics = message.ServerStatisticsRequest;
                    // Each message replaces the whole statistics value, and listeners get the
                    // three counts copied from it.
                    ServerStatisticsDidChange?.Invoke(new ServerStatistics { hostedGames = statistics.HostedGames, players = statistics.Players, connectedPlayers = statistics.ConnectedPlayers });
                    break;

                case Message.RequestOneofCase.InvitationAnsweredRequest:
                    var answer = message.InvitationAnsweredRequest;
                    // Invitee may be null, in which case the log and the listeners get no player.
                    GalterixLogger.Info(_kModuleName, $"Invitation to {answer.GameId} answered by {answer.Invitee?.WWWId}: {answer.Accept}");
                    invitationAnsweredListener?.Invoke(answer.GameId, answer.Invitee, answer.Accept);
                    break;
            }
        }

        //! Records the presences and reports those that changed
        private void _UpdatePresences(Dictionary<int, Presence> presences)
        {
            // Compares against PlayerPresence, so a player seen for the first time counts as
            // changed from unknown. For example, player 5 going from unknown to absent is
            // reported, but absent to absent is not, and no event fires when nothing changed.
            var changed = new Dictionary<int, Presence>();
            foreach (var presence in presences)
            {
                if (PlayerPresence(presence.Key) != presence.Value)
                    changed[presence.Key] = presence.Value;
                _presences[presence.Key] = presence.Value;
            }
            if (changed.Count > 0)
                PresenceDidChange?.Invoke(changed);
        }

        private void _AuthenticationWorkflowDidDeAuthenticate()
        {
            // The presences are dropped without a PresenceDidChange event, so only the statistics
            // listeners hear of the sign-out, through null.
            _presences.Clear();
            ServerStatisticsDidChange?.Invoke(null);
        }

        #endregion
    }
}
