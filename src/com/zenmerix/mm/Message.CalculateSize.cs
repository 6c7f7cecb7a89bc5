/*
 * Computes the exact number of bytes a Message takes in Protocol Buffers wire format by adding
 * tag, length and payload bytes for each field that gets written. The scalar RequestNumber is
 * counted only when nonzero. Next, the one active member of the request oneof, chosen by
 * requestCase_, is measured through its own nested size. Unknown fields kept from parsing are
 * added last. Google.Protobuf calls CalculateSize before serializing, for example to size the
 * array in ToByteArray or to write a length prefix, so the total must match what is written field
 * for field.
 */
using pb = global::Google.Protobuf;

namespace com.zenmerix.mm {

  public sealed partial class Message : pb::IMessage<Message>
      , pb::IMessage
      , global::System.IEquatable<Message>
      , pb::IDeepCloneable<Message>
  {
    /// <summary>
    /// Adds up the sizes in field order and keeps no cached result. The attribute only tells
    /// debuggers to step over this method. A message with RequestNumber 0, no request case and no
    /// unknown fields gives 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // All three parts add into this int. The smallest part is the RequestNumber tag and the
      // largest is usually the active nested request.
      int size = 0;
      // Zero is the proto3 default and is left out, so it adds nothing. Otherwise the cost is one
      // tag byte plus the varint. A one-byte varint tag means the field number is at most 15.
      // Example: 300 needs 2 varint bytes, so 1 + 2 = 3. A negative value is sign-extended to 64
      // bits and takes 10 bytes, so 1 + 10 = 11.
      if (RequestNumber != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RequestNumber);
      }
      // requestCase_ holds a single RequestOneofCase value, so at most one of the branches below
      // matches and at most one request member is counted. If it holds a value none of them test,
      // no request bytes are added. Here 1 + 1 is two tag bytes, the same two-byte tag that later
      // branches write as 2.
      if (requestCase_ == RequestOneofCase.PingRequest) {
        // ComputeMessageSize returns the varint length prefix plus the nested message's own size.
        // Nothing checks whether the nested message is empty, so a set but empty PingRequest still
        // costs 2 + 1 + 0 = 3 bytes. For a oneof, being set is itself information that must be
        // written.
        size += 1 + 1 + pb::CodedOutputStream.ComputeMessageSize(PingRequest);
      }
      // Only one branch can match, so the order of these checks does not change the total. A new
      // request member needs its own branch, and its tag size must fit its field number.
      if (requestCase_ == RequestOneofCase.AsyncAuthRequest) {
        size += 1 + 1 + pb::CodedOutputStream.ComputeMessageSize(AsyncAuthRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncDisconnectRequest) {
        size += 1 + 1 + pb::CodedOutputStream.ComputeMessageSize(AsyncDisconnectRequest);
      }
      // A two-byte tag for a length-delimited field means a field number from 16 to 2047, since
      // the tag varint is the field number shifted left by three with wire type 2 in the low bits.
      // Example: a 200-byte nested message needs a 2-byte length prefix because 200 ≥ 128, so 2 +
      // 2 + 200 = 204.
      if (requestCase_ == RequestOneofCase.GameCreatedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GameCreatedRequest);
      }
      if (requestCase_ == RequestOneofCase.EngageGameWithFriendsRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(EngageGameWithFriendsRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncConnectedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AsyncConnectedRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncConnectionErrorRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AsyncConnectionErrorRequest);
      }
      if (requestCase_ == RequestOneofCase.AskServerStatisticsRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AskServerStatisticsRequest);
      }
      if (requestCase_ == RequestOneofCase.ServerStatisticsRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ServerStatisticsRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncUnlinkDeviceRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AsyncUnlinkDeviceRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncDeviceUnlinkedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AsyncDeviceUnlinkedRequest);
      }
      if (requestCase_ == RequestOneofCase.ActionRequiredRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ActionRequiredRequest);
      }
      if (requestCase_ == RequestOneofCase.CommitActionRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CommitActionRequest);
      }
      if (requestCase_ == RequestOneofCase.MulticastDataRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(MulticastDataRequest);
      }
      // The length prefix grows at varint limits. A 127-byte nested message costs 2 + 1 + 127 =
      // 130. At 128 bytes the prefix needs two bytes, giving 2 + 2 + 128 = 132, so one more
      // payload byte adds two to the total.
      if (requestCase_ == RequestOneofCase.ClientDataRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ClientDataRequest);
      }
      if (requestCase_ == RequestOneofCase.PlayerTimeoutRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PlayerTimeoutRequest);
      }
      if (requestCase_ == RequestOneofCase.ErrorRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ErrorRequest);
      }
      if (requestCase_ == RequestOneofCase.PlayerPresenceUpdateRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PlayerPresenceUpdateRequest);
      }
      if (requestCase_ == RequestOneofCase.GameOverRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GameOverRequest);
      }
      if (requestCase_ == RequestOneofCase.GameOutcomeRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GameOutcomeRequest);
      }
      if (requestCase_ == RequestOneofCase.PlayerIdleProgressRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PlayerIdleProgressRequest);
      }
      if (requestCase_ == RequestOneofCase.WhatsNewPussycatRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(WhatsNewPussycatRequest);
      }
      if (requestCase_ == RequestOneofCase.GameStatusReportRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GameStatusReportRequest);
      }
      if (requestCase_ == RequestOneofCase.GameForfeitRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GameForfeitRequest);
      }
      if (requestCase_ == RequestOneofCase.GameForfeitedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GameForfeitedRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncBuddyListRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AsyncBuddyListRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncBuddyListContentRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AsyncBuddyListContentRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncBuddyPresencePartialUpdateRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AsyncBuddyPresencePartialUpdateRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncBuddyManagementRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AsyncBuddyManagementRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncBuddyAddedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AsyncBuddyAddedRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncBuddyRemovedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AsyncBuddyRemovedRequest);
      }
      if (requestCase_ == RequestOneofCase.GameOutcomeConfirmationRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GameOutcomeConfirmationRequest);
      }
      if (requestCase_ == RequestOneofCase.ActionCommitedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ActionCommitedRequest);
      }
      // Chat payloads can be larger. At 16384 bytes the length prefix reaches three bytes, giving
      // 2 + 3 + 16384 = 16389.
      if (requestCase_ == RequestOneofCase.MulticastChatRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(MulticastChatRequest);
      }
      if (requestCase_ == RequestOneofCase.ClientChatRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ClientChatRequest);
      }
      if (requestCase_ == RequestOneofCase.ClientChatBlockedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ClientChatBlockedRequest);
      }
      if (requestCase_ == RequestOneofCase.RegisterPresenceRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(RegisterPresenceRequest);
      }
      if (requestCase_ == RequestOneofCase.UnregisterPresenceRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UnregisterPresenceRequest);
      }
      if (requestCase_ == RequestOneofCase.GameAbortedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GameAbortedRequest);
      }
      if (requestCase_ == RequestOneofCase.GameAbortedConfirmationRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GameAbortedConfirmationRequest);
      }
      if (requestCase_ == RequestOneofCase.SubscribePresenceRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SubscribePresenceRequest);
      }
      if (requestCase_ == RequestOneofCase.UnsubscribePresenceRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UnsubscribePresenceRequest);
      }
      if (requestCase_ == RequestOneofCase.SwitchedToGameRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SwitchedToGameRequest);
      }
      // For every branch from here to the end the tag cost stays fixed at 2. Only the nested size
      // changes, so any difference between two messages of the same case comes from the payload
      // and its prefix.
      if (requestCase_ == RequestOneofCase.GetChatHistoryRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GetChatHistoryRequest);
      }
      if (requestCase_ == RequestOneofCase.ClientChatHistoryRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ClientChatHistoryRequest);
      }
      if (requestCase_ == RequestOneofCase.PlayerReplacedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PlayerReplacedRequest);
      }
      if (requestCase_ == RequestOneofCase.LeaveSyncGameRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LeaveSyncGameRequest);
      }
      if (requestCase_ == RequestOneofCase.ResumeSyncGameRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ResumeSyncGameRequest);
      }
      if (requestCase_ == RequestOneofCase.AnswerInvitationRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AnswerInvitationRequest);
      }
      if (requestCase_ == RequestOneofCase.InvitationAnsweredRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(InvitationAnsweredRequest);
      }
      if (requestCase_ == RequestOneofCase.ClockPausedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ClockPausedRequest);
      }
      if (requestCase_ == RequestOneofCase.ClockResumedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ClockResumedRequest);
      }
      if (requestCase_ == RequestOneofCase.GetClocksRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GetClocksRequest);
      }
      if (requestCase_ == RequestOneofCase.ClocksStatusRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ClocksStatusRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncIgnoreListRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AsyncIgnoreListRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncIgnoreListContentRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AsyncIgnoreListContentRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncIgnoreManagementRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AsyncIgnoreManagementRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncIgnoreAddedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AsyncIgnoreAddedRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncIgnoreRemovedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AsyncIgnoreRemovedRequest);
      }
      if (requestCase_ == RequestOneofCase.UserUpdateDataRequiredRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UserUpdateDataRequiredRequest);
      }
      if (requestCase_ == RequestOneofCase.UpdateUserDataRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateUserDataRequest);
      }
      if (requestCase_ == RequestOneofCase.UserDataUpdatedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UserDataUpdatedRequest);
      }
      // Each nested size is worked out again from scratch by that message's own CalculateSize. The
      // cost of this method therefore follows the depth and size of whichever request is active,
      // not the number of branches tested.
      if (requestCase_ == RequestOneofCase.GameStateUpdatedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GameStateUpdatedRequest);
      }
      if (requestCase_ == RequestOneofCase.GameUserDataUpdatedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GameUserDataUpdatedRequest);
      }
      if (requestCase_ == RequestOneofCase.InterruptActionRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(InterruptActionRequest);
      }
      if (requestCase_ == RequestOneofCase.ActionInterruptedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ActionInterruptedRequest);
      }
      if (requestCase_ == RequestOneofCase.InterruptionOverRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(InterruptionOverRequest);
      }
      if (requestCase_ == RequestOneofCase.InterruptActionErrorRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(InterruptActionErrorRequest);
      }
      if (requestCase_ == RequestOneofCase.EnterLobbyRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(EnterLobbyRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyEnteredRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LobbyEnteredRequest);
      }
      if (requestCase_ == RequestOneofCase.ExitLobbyRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ExitLobbyRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyExitedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LobbyExitedRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyPlayerListRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LobbyPlayerListRequest);
      }
      if (requestCase_ == RequestOneofCase.AskPlayerInfoRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AskPlayerInfoRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyPlayerInfoRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LobbyPlayerInfoRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyCreateGameRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LobbyCreateGameRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyGameCreatedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LobbyGameCreatedRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyGameListRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LobbyGameListRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyJoinGameRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LobbyJoinGameRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyNewPlayerRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LobbyNewPlayerRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyJoinDeniedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LobbyJoinDeniedRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyLeaveGameRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LobbyLeaveGameRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyPlayerLeftGameRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LobbyPlayerLeftGameRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyStartGameRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LobbyStartGameRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyStartGameDeniedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LobbyStartGameDeniedRequest);
      }
      if (requestCase_ == RequestOneofCase.SubscribeToObservableGameListRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SubscribeToObservableGameListRequest);
      }
      if (requestCase_ == RequestOneofCase.SubscribedToObservableGameListRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SubscribedToObservableGameListRequest);
      }
      if (requestCase_ == RequestOneofCase.ObservableGameListRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ObservableGameListRequest);
      }
      if (requestCase_ == RequestOneofCase.AskAnyPlayerInfoRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AskAnyPlayerInfoRequest);
      }
      if (requestCase_ == RequestOneofCase.PlayerInfoRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PlayerInfoRequest);
      }
      if (requestCase_ == RequestOneofCase.StartObserveGameRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(StartObserveGameRequest);
      }
      if (requestCase_ == RequestOneofCase.StopObserveGameRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(StopObserveGameRequest);
      }
      // This is the last oneof member tested. If requestCase_ matched none of the branches above,
      // the total so far is only the RequestNumber part, either 0 or its tag plus varint.
      if (requestCase_ == RequestOneofCase.GameObservedRequest) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GameObservedRequest);
      }
      // _unknownFields is null when no unknown fields were kept, so the guard avoids a call on
      // null. When present, its size includes each retained field's tag and data, so fields that
      // this Message does not declare are still counted and can be written back. Example: one
      // unknown varint field number 3 with value 1 adds one tag byte (3 << 3 = 24) and one value
      // byte, which is 2.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      // Worked total: RequestNumber 7 costs 1 + 1 = 2, and an empty PingRequest as the active case
      // costs 3. With no unknown fields the method returns 5. The caller uses this number as the
      // exact byte count to allocate or to prefix.
      return size;
    }
  }
}
