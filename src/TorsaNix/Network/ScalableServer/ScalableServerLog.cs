/*
 * Keeps a bounded, newest-first in-memory log of server activity: connection, authentication,
 * heartbeat and lobby events, plus each outgoing and incoming message, each recorded as an Item.
 * StartListening attaches private handlers to events on the ScalableServerManager's connection and
 * workflows. Most handlers build an Item through one of its factory methods and hand it to _Push,
 * which inserts it at the front, trims the oldest entries past the maximum size and notifies any
 * bound observer. An outgoing message is logged once when it is about to be sent; later events
 * find that entry by packet id and advance its Type in place. A view calls Bind to receive insert,
 * remove and reload callbacks, and reads entries through Size and ItemAtIndex.
 */
using System;
using System.Collections.Generic;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using System.Linq;
using ManagedMessage = com.zenmerix.mm.Message;

namespace TorsaNix.Network.ScalableServer
{
    public class ScalableServerLog
    {
        /// <summary>
        /// Module name given to AsmoLogger when building a message summary throws.
        /// </summary>
        private const string _kModuleName = "ScalableServerLog";

        /// <summary>
        /// Upper bound on stored entries, enforced after each insert in _Push. With 0 or less,
        /// every pushed item is inserted and then removed at once.
        /// </summary>
        private int _maximumSize;

        public delegate void ScalableServerLogDidReload();
        public delegate void ScalableServerLogDidInsertAtIndex(int index, Item item);
        public delegate void ScalableServerLogDidRemoveAtIndex(int index, Item item);
        /// <summary>
        /// Observer callbacks are set by Bind and cleared by UnBind. They are invoked only through
        /// ?. so the log also works with no observer bound.
        /// </summary>
        private ScalableServerLogDidReload _scalableServerLogDidReload;
        private ScalableServerLogDidInsertAtIndex _scalableServerLogDidInsertAtIndex;
        private ScalableServerLogDidRemoveAtIndex _scalableServerLogDidRemoveAtIndex;

        /// <summary>
        /// One log entry. Its properties are set only by the static factory methods below;
        /// afterwards only Type changes, and only through the Mark methods.
        /// </summary>
        [Serializable]        
        public class Item
        {
            /// <summary>
            /// RequestName, RequestNumber and PacketId are null for plain text and error entries,
            /// and PrettyPrint skips them in that case.
            /// </summary>
            public string RequestName { get; private set; }
            public int? RequestNumber { get; private set; }
            public long? PacketId { get; private set; }
            /// <summary>
            /// An outgoing entry moves RequestToBeSent to RequestBeingSent to RequestSent. Incoming
            /// messages use RequestReceived, and text or error entries use Message.
            /// </summary>
            public enum ItemType
            {
                RequestToBeSent,
                RequestBeingSent,
                RequestSent,
                RequestReceived,
                Message
            }
            public ItemType Type { get; private set; }
            public string Summary { get; private set; }
            public string Details { get; private set; }
            public AsmoLogger.Severity Severity { get; private set; }
            /// <summary>
            /// Reports a Warning through AsmoTester.Test if the entry is not in RequestToBeSent.
            /// The assignment that follows does not depend on that check.
            /// </summary>
            public void MarkRequestAsBeingSent()
            {
                AsmoTester.Test(Type == ItemType.RequestToBeSent,
                    AsmoLogger.Severity.Warning, "ScalableServerLog.Item",
                    string.Format("MarkRequestAsBeingSent: #{0} is supposed to be RequestToBeSent but is {1}", PacketId, Type));
                Type = ItemType.RequestBeingSent;
            }
            /// <summary>
            /// Second step of the outgoing lifecycle; the state check is reported the same way as
            /// in MarkRequestAsBeingSent.
            /// </summary>
            public void MarkRequestAsSent()
            {
                AsmoTester.Test(Type == ItemType.RequestBeingSent,
                    AsmoLogger.Severity.Warning, "ScalableServerLog.Item",
                    string.Format("MarkRequestAsBeingSent: #{0} is supposed to be RequestBeingSent but is {1}", PacketId, Type));
                Type = ItemType.RequestSent;
            }
            /// <summary>
            /// Entry for an incoming message. Summary, details and severity all come from the
            /// message's request number through the private helpers of the outer class.
            /// </summary>
            public static Item CreateMessageReceivedItem(ManagedMessage message, long packetId)
            {
                return new Item()
                {
                    RequestName = ScalableServerHelper.GetRequestName(message.RequestNumber),
                    RequestNumber = message.RequestNumber,
                    PacketId = packetId,
                    Type = ItemType.RequestReceived,
                    Summary = _SummaryForMessage(message),
                    Details = _DetailsForMessage(message),
                    Severity = _SeverityForMessage(message)
                };
            }

            /// <summary>
            /// Entry for an outgoing message at the start of its lifecycle. Its PacketId is what
            /// _ItemWithPacketId later matches to advance it.
            /// </summary>
            public static Item CreateMessageToBeSentItem(ManagedMessage message, long packetId)
            {
                return new Item()
                {
                    RequestName = ScalableServerHelper.GetRequestName(message.RequestNumber),
                    RequestNumber = message.RequestNumber,
                    PacketId = packetId,
                    Type = ItemType.RequestToBeSent,
                    Summary = _SummaryForMessage(message),
                    Details = _DetailsForMessage(message),
                    Severity = _SeverityForMessage(message)
                };
            }

            /// <summary>
            /// Plain text entry with no request data. Severity defaults to Info, and callers raise
            /// it to Error for failures.
            /// </summary>
            public static Item CreateMessageItem(string message, AsmoLogger.Severity severity = AsmoLogger.Severity.Info)
            {
                return new Item()
                {
                    RequestName = null,
                    RequestNumber = null,
                    PacketId = null,
                    Type = ItemType.Message,
                    Summary = message,
                    Details = null,
                    Severity = severity
                };
                
            }

            /// <summary>
            /// Summary is the exception's runtime type name and Details its message. Severity is
            /// always Fatal.
            /// </summary>
            public static Item CreateErrorItem(Exception e)
            {
                return new Item()
                {
                    RequestName = null,
                    RequestNumber = null,
                    PacketId = null,
                    Type = ItemType.Message,
                    Summary = e.GetType().ToString(),
                    Details = e.Message,
                    Severity = AsmoLogger.Severity.Fatal
                };
                
            }

            /// <summary>
            /// Builds a display string from a direction marker, a severity tag, the request name,
            /// number and packet id, then the summary. Details are not included. Example:
            /// RequestSent, Info, name "R", number 406, packet 12, summary "a\nb" gives " -&gt; R
            /// (406) #12" followed by "a" and "b" on new lines indented by seven spaces.
            /// </summary>
            public string PrettyPrint()
            {
                string result;
                switch (Type)
                {
                    case ItemType.RequestToBeSent:
                        result = " (->)";
                        break;
                    case ItemType.RequestBeingSent:
                        result = " >>>";
                        break;
                    case ItemType.RequestSent:
                        result = " ->";
                        break;
                    case ItemType.RequestReceived:
                        result = "  <-";
                        break;
                    default:
                        result = "-";
                        break;
                }
                
                // Only Warning, Error and Fatal add a tag; Info and any other severity add
                // nothing.
                switch (Severity)
                {
                    case AsmoLogger.Severity.Warning:
                        result += " [WARNING]";
                        break;
                    case AsmoLogger.Severity.Error:
                    case AsmoLogger.Severity.Fatal:
                        result += " [ERROR]";
                        break;
                    default:
                        break;
                }
               
                if (!string.IsNullOrEmpty(RequestName))
                    result += " " + RequestName;

                if (RequestNumber.HasValue)
                    result += string.Format(" ({0})", RequestNumber);

                if (PacketId.HasValue)
                    result += string.Format(" #{0}", PacketId);

                // Without a request name (text entries) the summary stays on the first line;
                // otherwise it starts on a new indented line. Embedded newlines are indented too,
                // so multi-line summaries align.
                if (!string.IsNullOrEmpty(Summary))
                {
                    if (string.IsNullOrEmpty(RequestName))
                        result += " " + Summary.Replace("\n", "\n       ");
                    else
                        result += "\n       " + Summary.Replace("\n", "\n       ");
                }

                return result;
            }
        }

        /// <summary>
        /// Index 0 is always the newest entry, because _Push inserts at the front and trims from
        /// the end.
        /// </summary>
        private List<Item> _items = new List<Item>();

        /// <summary>
        /// Does not subscribe to anything; call StartListening to begin collecting.
        /// </summary>
        public ScalableServerLog(int maximumSize)
        {
            _maximumSize = maximumSize;
        }

        /// <summary>
        /// Replaces any previously bound callbacks, so only one observer is served at a time.
        /// </summary>
        public void Bind(ScalableServerLogDidReload didReload,
            ScalableServerLogDidInsertAtIndex didInsertAtIndex, ScalableServerLogDidRemoveAtIndex didRemoveAtIndex)
        {
            _scalableServerLogDidReload = didReload;
            _scalableServerLogDidInsertAtIndex = didInsertAtIndex;
            _scalableServerLogDidRemoveAtIndex = didRemoveAtIndex;
        }

        public void UnBind()
        {
            _scalableServerLogDidReload = null;
            _scalableServerLogDidInsertAtIndex = null;
            _scalableServerLogDidRemoveAtIndex = null;
        }

        /// <summary>
        /// Looks up the manager through CoreApplication.Instance at call time. Calling this twice
        /// adds each handler twice, so every event would then push duplicate entries.
        /// </summary>
        public void StartListening()
        {
            var ssManager = CoreApplication.Instance.ScalableServerManager;
            var serverConnection = ssManager.ServerConnection;
            serverConnection.ConnectedToServer += _ServerConnectionDidConnectToServer;
            serverConnection.DisconnectedFromServer += _ServerConnectionDidDisconnectFromServer;
            serverConnection.FailedToConnectToServer += _ServerConnectionFailedToConnectToServer;
            serverConnection.WillSendRequest += _ServerConnectionWillSendRequest;
            serverConnection.StartSendingRequest += _ServerConnectionStartSendingRequest;
            serverConnection.DidSendRequest += _ServerConnectionDidSendRequest;
            serverConnection.DidReceiveRequest += _ServerConnectionDidReceiveRequest;
            serverConnection.DidDetectError += _ServerConnectionDidDetectError;
            var authenticationWorkflow = ssManager.AuthenticationWorkflow;
            authenticationWorkflow.Authenticated += _AuthenticationWorkflowDidAuthenticate;
            authenticationWorkflow.DeAuthenticated += _AuthenticationWorkflowDidDeAuthenticate;
            authenticationWorkflow.FailedToAuthenticate += _AuthenticationWorkflowFailedToAuthenticate;
            ssManager.HeartbeatWorkflow.HeartbeatStateDidChange += _HeartbeatWorkflowHeartbeatStateDidChange;
            var lobbyWorkflow = ssManager.LobbyWorkflow;
            lobbyWorkflow.EnteredLobby += _LobbyWorkflowDidEnterLobby;
            lobbyWorkflow.ExitedLobby += _LobbyWorkflowDidExitLobby;
        }

        /// <summary>
        /// Removes one subscription per handler from the objects the manager returns now. These
        /// must be the same instances used in StartListening for the handlers to come off.
        /// </summary>
        public void StopListening()
        {
            var ssManager = CoreApplication.Instance.ScalableServerManager;
            var serverConnection = ssManager.ServerConnection;
            serverConnection.ConnectedToServer -= _ServerConnectionDidConnectToServer;
            serverConnection.DisconnectedFromServer -= _ServerConnectionDidDisconnectFromServer;
            serverConnection.FailedToConnectToServer -= _ServerConnectionFailedToConnectToServer;
            serverConnection.WillSendRequest -= _ServerConnectionWillSendRequest;
            serverConnection.StartSendingRequest -= _ServerConnectionStartSendingRequest;
            serverConnection.DidSendRequest -= _ServerConnectionDidSendRequest;
            serverConnection.DidReceiveRequest -= _ServerConnectionDidReceiveRequest;
            serverConnection.DidDetectError -= _ServerConnectionDidDetectError;
            var authenticationWorkflow = ssManager.AuthenticationWorkflow;
            authenticationWorkflow.Authenticated -= _AuthenticationWorkflowDidAuthenticate;
            authenticationWorkflow.DeAuthenticated -= _AuthenticationWorkflowDidDeAuthenticate;
            authenticationWorkflow.FailedToAuthenticate -= _AuthenticationWorkflowFailedToAuthenticate;
            ssManager.HeartbeatWorkflow.HeartbeatStateDidChange -= _HeartbeatWorkflowHeartbeatStateDidChange;
            var lobbyWorkflow = ssManager.LobbyWorkflow;
            lobbyWorkflow.EnteredLobby -= _LobbyWorkflowDidEnterLobby;
            lobbyWorkflow.ExitedLobby -= _LobbyWorkflowDidExitLobby;
        }
        
        /// <summary>
        /// Single entry point for new entries. It inserts, trims, notifies and may open the log
        /// display.
        /// </summary>
        private void _Push(Item item)
        {
            int index = 0;
            // Inserting at 0 keeps the list newest-first, and the observer is told index 0 before
            // any trimming.
            _items.Insert(index, item);
            _scalableServerLogDidInsertAtIndex?.Invoke(index, item);

            // Drops entries from the end until the bound holds. Example: with a maximum of 3 and 3
            // stored, a push makes 4, then index 3 is removed and reported as remove(3, item). The
            // observer briefly sees one entry over the maximum.
            while (_items.Count > _maximumSize)
            {
                int length = _items.Count - 1;
                Item lastItem = ItemAtIndex(length);
                _items.RemoveAt(length);
                _scalableServerLogDidRemoveAtIndex?.Invoke(length, lastItem);
            }

            // For Error or higher, the log content is shown when the debug tools flag is on. A
            // null parameters object counts as off because of the ?. and == true.
            if (item.Severity >= AsmoLogger.Severity.Error)
            {
                if (CoreApplication.Instance.CoreApplicationDelegate.debugToolsParameters?.showScalableServerLogOnError == true)
                {
                    CoreApplication.Instance.CoreApplicationDelegate.DisplayScalableServerLogContent();
                }
            }
        }

        public int Size => _items.Count;

        /// <summary>
        /// Uses the List indexer directly, so an index outside 0..Size-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Item ItemAtIndex(int idx)
        {
            return _items[idx];
        }

        /// <summary>
        /// Sends a single reload callback rather than one remove per entry.
        /// </summary>
        public void Clear()
        {
            _items.Clear();
            _scalableServerLogDidReload?.Invoke();
        }

        /// <summary>
        /// Linear scan from newest to oldest. If packet ids repeat, the newest match wins. Returns
        /// null when the entry was already trimmed or cleared, and callers then skip the update.
        /// </summary>
        private Item _ItemWithPacketId(long packetId)
        {
            foreach (var item in _items)
            {
                var pid = item.PacketId;
                if (pid.HasValue)
                {
                    if (pid.Value == packetId)
                        return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Picks a few fields of the sub-request that matches the request number. Numbers not
        /// listed give null, which PrettyPrint omits.
        /// </summary>
        private static string _SummaryForMessage(ManagedMessage message)
        {
            String result = null;
            try
            {
                switch (message.RequestNumber)
                {
                    case 523: result = String.Format("game_id:{0} turn_index:{1}", message.ActionCommitedRequest.GameId, message.ActionCommitedRequest.TurnIndex); break;
                    // Indexing NextPlayerIds[0] throws on an empty list. Like any other throw here
                    // it is caught below and logged, and the summary stays null.
                    case 500: result = String.Format("game_id:{0} turn_index:{1} next_player_id[0]:{2}", message.ActionRequiredRequest.GameId, message.ActionRequiredRequest.TurnIndex, message.ActionRequiredRequest.NextPlayerIds[0]); break;
                    case 519: result = String.Format("{0} ({1})", message.AsyncBuddyAddedRequest.AddedBuddy.Name, message.AsyncBuddyAddedRequest.AddedBuddy.WWWId); break;
                    case 516: result = String.Format("count:{0}", message.AsyncBuddyListContentRequest.Buddies.Buddy.Count); break;
                    case 517: result = String.Format("present:{0} absent:{1}", message.AsyncBuddyPresencePartialUpdateRequest.Present.Count, message.AsyncBuddyPresencePartialUpdateRequest.Absent.Count); break;
                    case 520: result = String.Format("({0})", message.AsyncBuddyRemovedRequest.RemovedBuddy); break;
                    // Produces a three-line summary: session, player, then karma, rating and rank.
                    case 406:
                    {
                        com.zenmerix.async.AsyncConnectedRequest connectedRequest = message.AsyncConnectedRequest;
                        result =
                            String.Format("Session:{0}\n", connectedRequest.Session.Id) +
                            String.Format("{0} ({1})\n", connectedRequest.Player.Name, connectedRequest.Player.WWWId) +
                            String.Format("Karma:{0} - ELO:{1}  Rank:{2}", connectedRequest.Player.Karma, connectedRequest.Player.RankScore, connectedRequest.Player.Rank);
                        break;
                    }
                    case 407: result = String.Format("[{0}]", message.AsyncConnectionErrorRequest.Code); break;
                    case 563: result = String.Format("{0} ({1})", message.AsyncIgnoreAddedRequest.AddedIgnore.Name, message.AsyncIgnoreAddedRequest.AddedIgnore.WWWId); break;
                    case 561: result = String.Format("count:{0}", message.AsyncIgnoreListContentRequest.Ignores.Player.Count); break;
                    case 564: result = String.Format("({0})", message.AsyncIgnoreRemovedRequest.RemovedIgnore.PlayerId); break;
                    case 526: result = String.Format("game_id:{0}", message.ClientChatBlockedRequest.GameId); break;
                    case 534: result = String.Format("game_id:{0}", message.SwitchedToGameRequest.GameId); break;
                    case 536: result = String.Format("game_id:{0} count:{1}", message.ClientChatHistoryRequest.GameId, message.ClientChatHistoryRequest.Entry.Count); break;
                    case 525: result = String.Format("game_id:{0} text:{1}", message.ClientChatRequest.GameId, message.ClientChatRequest.Text); break;
                    case 503: result = String.Format("game_id:{0}", message.ClientDataRequest.GameId); break;
                    case 547: result = String.Format("game_id:{0}", message.ClocksStatusRequest.GameId); break;
                    case 505: result = String.Format("[{0}] {1}", message.ErrorRequest.Code, message.ErrorRequest.Msg); break;
                    case 530: result = String.Format("game_id:{0}", message.GameAbortedRequest.GameId); break;
                    case 404: result = String.Format("game_id:{0}\nlocal_player_id:{1}\ninvited_by:{2}", message.GameCreatedRequest.Details.GameId, message.GameCreatedRequest.LocalPlayerId, message.GameCreatedRequest.InvitedBy); break;
                    case 514: result = String.Format("game_id:{0}\nplayer_id:{1}\naborted:{2}", message.GameForfeitedRequest.GameId, message.GameForfeitedRequest.PlayerId, message.GameForfeitedRequest.Aborted); break;
                    case 508: result = String.Format("game_id:{0}", message.GameOutcomeRequest.GameId); break;
                    // Lists at most the first 10 reports after the total. Example: 25 reports give
                    // "count:25" and 10 game lines. If a report throws, the partial text built so
                    // far is still returned.
                    case 512: result = String.Format("count:{0}", message.GameStatusReportRequest.Reports.Count);
                        for (var i = 0; i < Math.Min(10, message.GameStatusReportRequest.Reports.Count); i++) { var report = message.GameStatusReportRequest.Reports[i]; result += String.Format("\ngame_id:{0} status:{1}", report.GameId, report.Status); }
                        break;
                    case 568: result = String.Format("game_id:{0}\nplayer_id:{1}\nturn_index:{2}", message.GameStateUpdatedRequest.GameId, message.GameStateUpdatedRequest.PlayerId, message.GameStateUpdatedRequest.TurnIndex); break;
                    case 567: result = String.Format("game_id:{0}\nplayer_id:{1}", message.UserDataUpdatedRequest.GameId, message.UserDataUpdatedRequest.PlayerId); break;
                    case 569: result = String.Format("game_id:{0}\nplayer_id:{1}\nturn_index:{2}", message.GameUserDataUpdatedRequest.GameId, message.GameUserDataUpdatedRequest.PlayerId, message.GameUserDataUpdatedRequest.TurnIndex); break;
                    case 541: result = String.Format("game_id:{0}\naccept:{1}\ninvitee:{2} ({3})", message.InvitationAnsweredRequest.GameId, message.InvitationAnsweredRequest.Accept, message.InvitationAnsweredRequest.Invitee.Name, message.InvitationAnsweredRequest.Invitee.WWWId); break;
                    case 608: result = String.Format("game_id:{0}", message.LobbyGameCreatedRequest.Game.GameId); break;
                    case 612: result = String.Format("game_id:{0}\ncause:{1}", message.LobbyJoinDeniedRequest.GameId, message.LobbyJoinDeniedRequest.Cause); break;
                    case 611: result = String.Format("game_id:{0}\njoining_player:{1}", message.LobbyNewPlayerRequest.Game.GameId, message.LobbyNewPlayerRequest.JoiningPlayer); break;
                    case 606: result = String.Format("{0} ({1})", message.LobbyPlayerInfoRequest.Player.Name, message.LobbyPlayerInfoRequest.Player.WWWId); break;
                    case 614: result = String.Format("game_id:{0}\nleaving_player:{1} ({2})", message.LobbyPlayerLeftGameRequest.Game.GameId, message.LobbyPlayerLeftGameRequest.LeavingPlayer.Name, message.LobbyPlayerLeftGameRequest.LeavingPlayer.WWWId); break;
                    case 616: result = String.Format("game_id:{0}\ncause:{1}", message.LobbyStartGameDeniedRequest.GameId, message.LobbyStartGameDeniedRequest.Cause); break;
                    case 631: result = String.Format("{0} ({1})", message.PlayerInfoRequest.Player.Name, message.PlayerInfoRequest.Player.WWWId); break;
                    case 652: result = String.Format("game_id:{0} status:{1}", message.GameObservedRequest.GameId, message.GameObservedRequest.Status); break;
                    // Each id list is joined with commas on its own line.
                    case 506: result = String.Format("game_id:{0}\npresent:{1}\nabsent:{2}\nin_game:{3}", message.PlayerPresenceUpdateRequest.GameId, string.Join(",", message.PlayerPresenceUpdateRequest.Present.ToList()), string.Join(",", message.PlayerPresenceUpdateRequest.Absent.ToList()), string.Join(",", message.PlayerPresenceUpdateRequest.InGame.ToList())); break;
                    case 537: result = String.Format("game_id:{0}\nplayer_id:{1}\nbecome_robot:{2}\nstatus:{3}", message.PlayerReplacedRequest.GameId, message.PlayerReplacedRequest.PlayerId, message.PlayerReplacedRequest.BecomeRobot, message.PlayerReplacedRequest.Status); break;
                    case 504: result = String.Format("game_id:{0}\noffender_id:{1}", message.PlayerTimeoutRequest.GameId, message.PlayerTimeoutRequest.OffenderId); break;
                    case 409: result = String.Format("hosted_games:{0}\nplayers:{1}\nconnected_players:{2}", message.ServerStatisticsRequest.HostedGames, message.ServerStatisticsRequest.Players, message.ServerStatisticsRequest.ConnectedPlayers); break;
                    case 621: result = String.Format("subscribe:{0}", message.SubscribedToObservableGameListRequest.Subscribed); break;
                    case 565: result = String.Format("game_id:{0}\nturn_index:{1}\nparticipant:{2}", message.UserUpdateDataRequiredRequest.GameId, message.UserUpdateDataRequiredRequest.TurnIndex, String.Join(",", message.UserUpdateDataRequiredRequest.Participant.ToList()));
                        break;
                }

            }
            catch (Exception exception)
            {
                // The exception is logged at Error instead of propagating, so a malformed message
                // still gets an entry.
                AsmoLogger.LogException(exception, _kModuleName, AsmoLogger.Severity.Error);
            }

            return result;
        }

        /// <summary>
        /// Unlike the summary, there is no catch here, so an exception from these calls propagates
        /// out of the Item factory.
        /// </summary>
        private static string _DetailsForMessage(ManagedMessage message)
        {
            var request = message.GetRequestByMessage();
            
            return Reflection.PrettyPrintFromMessage(request);
        }
        
        /// <summary>
        /// Request numbers 407 and 505 are Error, so receiving them can open the log display in
        /// _Push. 409, 604 and 609 are Debug, 777 is Trace, and all others are Info.
        /// </summary>
        private static AsmoLogger.Severity _SeverityForMessage(ManagedMessage message)
        {
            AsmoLogger.Severity severity = AsmoLogger.Severity.Info;
            switch (message.RequestNumber)
            {
                case 407:
                case 505:
                    severity = AsmoLogger.Severity.Error;
                    break;
                case 409:
                case 604:
                case 609:
                    severity = AsmoLogger.Severity.Debug;
                    break;
                case 777:
                    severity = AsmoLogger.Severity.Trace;
                    break;
            }

            return severity;
        }

        // Client Events
        private void _ServerConnectionDidConnectToServer()
        {
            var item = Item.CreateMessageItem("Connected to server");
            _Push(item);
        }
        private void _ServerConnectionDidDisconnectFromServer()
        {
            var item = Item.CreateMessageItem("Disconnected from server");
            _Push(item);
        }
        private void _ServerConnectionFailedToConnectToServer()
        {
            var item = Item.CreateMessageItem("Failed to connect to server", AsmoLogger.Severity.Error);
            _Push(item);
        }
        /// <summary>
        /// First sighting of an outgoing packet: a new RequestToBeSent entry keyed by packetId.
        /// </summary>
        private void _ServerConnectionWillSendRequest(ManagedMessage message, long packetId)
        {
            var item = Item.CreateMessageToBeSentItem(message, packetId);
            _Push(item);
        }
        /// <summary>
        /// Changes the existing entry in place. No observer callback is invoked, so a bound view
        /// must re-read the entry to see the new state.
        /// </summary>
        private void _ServerConnectionStartSendingRequest(ManagedMessage message, long packetId)
        {
            // Update item
            var item = _ItemWithPacketId(packetId);
            if (item != null)
            {
                item.MarkRequestAsBeingSent();
            }

        }
        /// <summary>
        /// Same in-place update as the start-sending handler, without notification.
        /// </summary>
        private void _ServerConnectionDidSendRequest(ManagedMessage message, long packetId)
        {
            // Update item
            var item = _ItemWithPacketId(packetId);
            if (item != null)
            {
                item.MarkRequestAsSent();
            }
        }
        /// <summary>
        /// Incoming messages always create a new entry; they are never matched against outgoing
        /// packet ids.
        /// </summary>
        private void _ServerConnectionDidReceiveRequest(ManagedMessage message, long packetId)
        {
            var item = Item.CreateMessageReceivedItem(message, packetId);
            _Push(item);
        }

        /// <summary>
        /// The resulting entry is Fatal, so it goes through the Error-and-above branch in _Push.
        /// </summary>
        private void _ServerConnectionDidDetectError(Exception exception)
        {
            var item = Item.CreateErrorItem(exception);
            _Push(item);
        }
        
        // AuthenticationWorkflow Events
        private void _AuthenticationWorkflowDidAuthenticate()
        {
            // Reads the authenticated player when the event fires, and uses its Name in the text.
            var player = CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.AuthenticatedPlayer;
            var message = "Authenticated: " + player.Name;
            var item = Item.CreateMessageItem(message);
            _Push(item);
        }
        private void _AuthenticationWorkflowDidDeAuthenticate()
        {
            var item = Item.CreateMessageItem("De authenticated");
            _Push(item);
        }

        private void _AuthenticationWorkflowFailedToAuthenticate()
        {
            var item = Item.CreateMessageItem("Failed to authenticate", AsmoLogger.Severity.Error);
            _Push(item);
        }

        // HeartbeatWorkflow Events
        private void _HeartbeatWorkflowHeartbeatStateDidChange(HeartbeatState heartbeatState)
        {
            AsmoLogger.Severity severity;
            // Failure maps to Error and Disabled to Warning; every other state is logged as Info.
            switch (heartbeatState)
            {
                case HeartbeatState.Failure:
                    severity = AsmoLogger.Severity.Error;
                    break;
                case HeartbeatState.Disabled:
                    severity = AsmoLogger.Severity.Warning;
                    break;
                default:
                    severity = AsmoLogger.Severity.Info;
                    break;
            }
            // The enum's ToString gives the member name, for example "HeartbeatState: Failure".
            string message = "HeartbeatState: " + heartbeatState.ToString();
            var item = Item.CreateMessageItem(message, severity);
            _Push(item);
        }

        // LobbyWorkflow Events
        private void _LobbyWorkflowDidEnterLobby()
        {
            // Lobby entry and exit are recorded as Info text entries.
            var item = Item.CreateMessageItem("Enter Lobby");
            _Push(item);
        }
        private void _LobbyWorkflowDidExitLobby()
        {
            var item = Item.CreateMessageItem("Exit Lobby");
            _Push(item);
        }
    }
}
