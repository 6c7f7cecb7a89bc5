/*
 * Static helpers around server protocol messages and game status reports. A fixed table maps
 * request numbers to the names of the properties that hold each request on a Message;
 * GetRequestByMessage reads that property by reflection, and GetRequestName returns the name
 * directly. Other helpers decode a compressed protobuf payload, read a four-byte payload length
 * and give a Unix timestamp. Extension methods on players compare them by WWWId and check access
 * rights. The StatusReport extensions translate a WWWId to the game-local player id, then combine
 * it with the report's status and per-player lists to answer resume, validity, forfeit and turn
 * questions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using com.zenmerix;
using com.zenmerix.async;
using com.zenmerix.mm;
using Google.Protobuf;
using AccessRights = com.zenmerix.AccessRights;
using Unity.IO.Compression;


namespace TorsaNix.Network.ScalableServer
{
    public static class ScalableServerHelper
    {
        private const string _kModuleName = "ScalableServerHelper";

        /// <summary>
        /// Keys are message request numbers; each value must equal a property name on the Message
        /// type, because GetRequestByMessage looks the property up by this exact string.
        /// </summary>
        private static readonly Dictionary<int, string> RequestMapByTag;

        /// <summary>
        /// Fills the table once, before any member of the class is first used; nothing changes it
        /// afterwards.
        /// </summary>
        static ScalableServerHelper()
        {
            RequestMapByTag = new Dictionary<int, string>()
            {
                { 400, "AsyncAuthRequest" },
                { 401, "AsyncDisconnectRequest" },
                { 404, "GameCreatedRequest" },
                { 405, "EngageGameWithFriendsRequest" },
                { 406, "AsyncConnectedRequest" },
                { 407, "AsyncConnectionErrorRequest" },
                { 408, "AskServerStatisticsRequest" },
                { 409, "ServerStatisticsRequest" },
                { 412, "AsyncUnlinkDeviceRequest" },
                { 413, "AsyncDeviceUnlinkedRequest" },
                { 500, "ActionRequiredRequest" },
                { 501, "CommitActionRequest" },
                { 502, "MulticastDataRequest" },
                { 503, "ClientDataRequest" },
                { 504, "PlayerTimeoutRequest" },
                { 505, "ErrorRequest" },
                { 506, "PlayerPresenceUpdateRequest" },
                { 507, "GameOverRequest" },
                { 508, "GameOutcomeRequest" },
                { 511, "WhatsNewPussycatRequest" },
                { 512, "GameStatusReportRequest" },
                { 513, "GameForfeitRequest" },
                { 514, "GameForfeitedRequest" },
                { 515, "AsyncBuddyListRequest" },
                { 516, "AsyncBuddyListContentRequest" },
                { 517, "AsyncBuddyPresencePartialUpdateRequest" },
                { 518, "AsyncBuddyManagementRequest" },
                { 519, "AsyncBuddyAddedRequest" },
                { 520, "AsyncBuddyRemovedRequest" },
                { 522, "GameOutcomeConfirmationRequest" },
                { 523, "ActionCommitedRequest" },
                { 524, "MulticastChatRequest" },
                { 525, "ClientChatRequest" },
                { 526, "ClientChatBlockedRequest" },
                { 527, "RegisterPresenceRequest" },
                { 528, "UnregisterPresenceRequest" },
                { 530, "GameAbortedRequest" },
                { 531, "GameAbortedConfirmationRequest" },
                { 532, "SubscribePresenceRequest" },
                { 533, "UnsubscribePresenceRequest" },
                { 534, "SwitchedToGameRequest" },
                { 535, "GetChatHistoryRequest" },
                { 536, "ClientChatHistoryRequest" },
                { 537, "PlayerReplacedRequest" },
                { 538, "LeaveSyncGameRequest" },
                { 539, "ResumeSyncGameRequest" },
                { 540, "AnswerInvitationRequest" },
                { 541, "InvitationAnsweredRequest" },
                { 546, "GetClocksRequest" },
                { 547, "ClocksStatusRequest" },
                { 560, "AsyncIgnoreListRequest" },
                { 561, "AsyncIgnoreListContentRequest" },
                { 562, "AsyncIgnoreManagementRequest" },
                { 563, "AsyncIgnoreAddedRequest" },
                { 564, "AsyncIgnoreRemovedRequest" },
                { 565, "UserUpdateDataRequiredRequest" },
                { 566, "UpdateUserDataRequest" },
                { 567, "UserDataUpdatedRequest" },
                { 568, "GameStateUpdatedRequest" },
                { 569, "GameUserDataUpdatedRequest" },
                { 600, "EnterLobbyRequest" },
                { 601, "LobbyEnteredRequest" },
                { 602, "ExitLobbyRequest" },
                { 603, "LobbyExitedRequest" },
                { 604, "LobbyPlayerListRequest" },
                { 605, "AskPlayerInfoRequest" },
                { 606, "LobbyPlayerInfoRequest" },
                { 607, "LobbyCreateGameRequest" },
                { 608, "LobbyGameCreatedRequest" },
                { 609, "LobbyGameListRequest" },
                { 610, "LobbyJoinGameRequest" },
                { 611, "LobbyNewPlayerRequest" },
                { 612, "LobbyJoinDeniedRequest" },
                { 613, "LobbyLeaveGameRequest" },
                { 614, "LobbyPlayerLeftGameRequest" },
                { 615, "LobbyStartGameRequest" },
                { 616, "LobbyStartGameDeniedRequest" },
                { 620, "SubscribeToObservableGameListRequest" },
                { 621, "SubscribedToObservableGameListRequest" },
                { 622, "ObservableGameListRequest" },
                { 650, "StartObserveGameRequest" },
                { 651, "StopObserveGameRequest" },
                { 652, "GameObservedRequest" },
                { 777, "PingRequest" }
            };
        }

        /// <summary>
        /// Returns null when the tag is not in the table, when the value is not an IMessage, or
        /// when the named property does not exist; in that last case GetProperty returns null and
        /// the GetValue call throws, and the exception is caught and logged. Example: RequestNumber
        /// 777 reads the PingRequest property.
        /// </summary>
        public static IMessage GetRequestByMessage(this Message message)
        {
            int tag = message.RequestNumber;
            if (RequestMapByTag.ContainsKey(tag))
            {
                string tagName = RequestMapByTag [tag];
                var type = message.GetType ();
                try {
                    var tagProperty = type.GetProperty (tagName);
                    var requestMessage = tagProperty.GetValue (message, null);
                    return requestMessage as IMessage;
                } catch(Exception exception) {
                    GalterixLogger.Error (_kModuleName, tagName + " not found");
                    GalterixLogger.LogException (exception, "AsyncMessageHelper");
                }
            }

            return null;
        }

        /// <summary>
        /// Plain table lookup: 600 gives EnterLobbyRequest, and a number missing from the table,
        /// such as 403, gives null.
        /// </summary>
        public static string GetRequestName(int requestFieldNumber)
        {
            if (RequestMapByTag.ContainsKey(requestFieldNumber))
            {
                return RequestMapByTag[requestFieldNumber];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// When inflating or parsing throws, the error is logged rather than rethrown and
        /// default(T) is returned, which is null for protobuf message classes.
        /// </summary>
        public static T GetObjectFromDeflateData<T> (byte[] data) where T : IMessage<T>, new ()
        {
            T messageObject = default (T);

            using (MemoryStream stream = new MemoryStream (data)) {
                // The first two bytes are skipped, and everything after them is inflated by
                // DeflateStream as raw deflate data.
                stream.ReadByte ();
                stream.ReadByte ();

                try {
                    using (DeflateStream inflateStream = new DeflateStream (stream, CompressionMode.Decompress)) {
                        // The factory lambda lets the parser create empty T instances; the new()
                        // constraint is what allows new T() here.
                        MessageParser<T> parser = new MessageParser<T> (() => new T ());
                        messageObject = parser.ParseFrom (inflateStream);
                    }
                } catch (Exception e) {
                    GalterixLogger.Error (_kModuleName, () => e.ToString ());
                }
            }

            return messageObject;
        }

        /// <summary>
        /// Whole seconds since the Unix epoch in UTC; the cast truncates the fraction, so 1.9 s
        /// after the epoch gives 1.
        /// </summary>
        public static long Timestamp 
        {
            get 
                { 
                    return (long)(DateTime.UtcNow - new DateTime (1970, 1, 1)).TotalSeconds;
                }
        }

        /// <summary>
        /// Reads the first four bytes as a big-endian int: bytes [0, 0, 1, 2] give 258. Arrays
        /// shorter than four bytes and a size of zero both give null, and later bytes are ignored.
        /// A first byte of 0x80 or more yields a negative int, since the shift runs unchecked.
        /// </summary>
        public static int? ReadPayloadSize (byte[] data)
        {
            if (data.Length >= 4) {
                int res = (int)data [0] << 24;
                res += (int)data [1] << 16;
                res += (int)data [2] << 8;
                res += (int)data [3];

                if (res == 0) {
                    return null;
                } else {
                    return res;
                }
            }
            return null;
        }

        #region Players, Rights

        /// <summary>
        /// Matches by WWWId, not by reference, so a different Player instance for the same account
        /// is found; the first match wins.
        /// </summary>
        public static int IndexOfPlayer(this IList<Player> list, Player target)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].WWWId == target.WWWId)
                {
                    return i;
                }
            }
            return -1; // indication of "not found"
        }

        public static bool ContainsPlayer(this IList<Player> list, Player target)
        {
            return (list.IndexOfPlayer(target) != -1);
        }

        /// <summary>
        /// Checks the player against the webcard name configured for the running application.
        /// </summary>
        public static bool OwnThisGame(this Player player)
        {
            return player.OwnWebcard(CoreApplication.Instance.ApplicationBaseOnlineFeature.webcard);
        }

        /// <summary>
        /// A null Rights object counts as no rights; names must match exactly, because string ==
        /// compares ordinally.
        /// </summary>
        public static bool OwnWebcard(this Player player, string webcard)
        {
            if (player.Rights == null)
            {
                return false;
            }

            foreach (AccessRights.Types.Right right in player.Rights.Rights)
            {
                if (right.Name == webcard)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// A player who forfeited or timed out can never resume. Otherwise the game can be resumed
        /// while in progress, not started, simultaneous or in the first user-data round, and in
        /// Outcome only until this player has seen the outcome; every other status gives false.
        /// </summary>
        public static bool CanBeResumed (this StatusReport statusReport, int wwwId)
        {
            if (statusReport.HasPlayerForfeited (wwwId) || statusReport.HasPlayerTimedOut (wwwId)) {
                return false;
            }

            switch (statusReport.Status) {
            case GameStatus.InProgress:
            case GameStatus.NotStarted:
            case GameStatus.Simultaneous:
            case GameStatus.FirstUserDataRound:
                return true;
            case GameStatus.Outcome:
                return !statusReport.HasPlayerSeenOutcome (wwwId);
            default:
                break;
            }
            return false;
        }

        /// <summary>
        /// Same rules as CanBeResumed, plus WaitingInvitation, so a pending invitation keeps the
        /// game valid even though it cannot be resumed.
        /// </summary>
        public static bool IsStillValid (this StatusReport statusReport, int wwwId)
        {
            if (statusReport.HasPlayerForfeited (wwwId) || statusReport.HasPlayerTimedOut (wwwId)) {
                return false;
            }

            switch (statusReport.Status) {
            case GameStatus.InProgress:
            case GameStatus.NotStarted:
            case GameStatus.WaitingInvitation:
            case GameStatus.Simultaneous:
            case GameStatus.FirstUserDataRound:
                return true;
            case GameStatus.Outcome:
                return !statusReport.HasPlayerSeenOutcome (wwwId);
            default:
                return false;    
            }
        }

        /// <summary>
        /// Unlike the checks above, a game that has not started or is in Outcome cannot be
        /// forfeited.
        /// </summary>
        public static bool IsForfeitable (this StatusReport statusReport, int wwwId)
        {
            if (statusReport.HasPlayerForfeited (wwwId) || statusReport.HasPlayerTimedOut (wwwId)) {
                return false;
            }

            switch (statusReport.Status) {
            case GameStatus.InProgress:
            case GameStatus.Simultaneous:
            case GameStatus.FirstUserDataRound:
                return true;
            default:
                return false;
            }
        }

        /// <summary>
        /// True when the player's local id is in the forfeit, timed-out or left list; a wwwId
        /// absent from the report is looked up as -1.
        /// </summary>
        public static bool IsPlayerHotSwappedByBot(this StatusReport statusReport, int wwwId)
        {
            int playerLocalId = statusReport.PlayerLocalId (wwwId);
            if (statusReport.Forfeiters.Contains (playerLocalId)) {
                return true;
            }
            if (statusReport.TimedOutPlayers.Contains (playerLocalId)) {
                return true;
            }
            if (statusReport.LeftPlayers.Contains (playerLocalId)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the game-local Id of the first player with this WWWId, or -1 when the report has
        /// no such player; callers either guard on -1 or pass it on to list lookups.
        /// </summary>
        public static int PlayerLocalId (this StatusReport statusReport, int wwwId)
        {
            foreach (Player player in statusReport.Players) {
                if (player.WWWId == wwwId) {
                    return player.Id;
                }
            }
            return -1;
        }

        /// <summary>
        /// In InProgress the turn belongs to the player whose local id equals TurnId. In
        /// Simultaneous and FirstUserDataRound, every player who has not yet sent data is on turn:
        /// an id past the end of UserData or a null entry counts as pending, and the Count test
        /// keeps the index in range. Example: UserData of length 2 and local id 3 gives true.
        /// Unknown players and other statuses give false.
        /// </summary>
        public static bool IsTurnOfPlayer (this StatusReport statusReport, int wwwId)
        {
            int playerLocalId = statusReport.PlayerLocalId (wwwId);
            if (playerLocalId >= 0) {
                switch (statusReport.Status) {
                case GameStatus.InProgress:
                    return playerLocalId == statusReport.TurnId;
                case GameStatus.Simultaneous:
                case GameStatus.FirstUserDataRound:
                    return playerLocalId >= statusReport.UserData.Count || statusReport.UserData [playerLocalId] == null;
                default:
                    break;
                }
            }
            return false;
        }

        /// <summary>
        /// Same as IsTurnOfPlayer, except that InProgress compares against ActivePlayer instead of
        /// TurnId.
        /// </summary>
        public static bool IsPlayerActive (this StatusReport statusReport, int wwwId)
        {
            int playerLocalId = statusReport.PlayerLocalId (wwwId);
            if (playerLocalId >= 0) {
                switch (statusReport.Status) {
                case GameStatus.InProgress:
                    return playerLocalId == statusReport.ActivePlayer;
                case GameStatus.Simultaneous:
                case GameStatus.FirstUserDataRound:
                    return playerLocalId >= statusReport.UserData.Count || statusReport.UserData [playerLocalId] == null;
                default:
                    break;
                }
            }
            return false;
        }

        public static bool HasPlayerForfeited (this StatusReport statusReport, int wwwId)
        {
            int playerLocalId = statusReport.PlayerLocalId (wwwId);
            return statusReport.Forfeiters.Contains (playerLocalId);
        }

        public static bool HasPlayerTimedOut (this StatusReport statusReport, int wwwId)
        {
            int playerLocalId = statusReport.PlayerLocalId (wwwId);
            return statusReport.TimedOutPlayers.Contains (playerLocalId);
        }

        /// <summary>
        /// Inverted check: the outcome counts as seen unless the local id is listed in
        /// OutcomeNotSeen, so a wwwId absent from the report reads as seen unless -1 is listed.
        /// </summary>
        public static bool HasPlayerSeenOutcome (this StatusReport statusReport, int wwwId)
        {
            int playerLocalId = statusReport.PlayerLocalId (wwwId);
            return !statusReport.OutcomeNotSeen.Contains (playerLocalId);
        }
    }
}
