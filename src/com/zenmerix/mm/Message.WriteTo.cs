/*
 * Serializes a Message into a protobuf CodedOutputStream: first the optional integer field 1, then
 * at most one request payload, then any unknown fields kept from parsing. The payload is chosen by
 * the oneof discriminator requestCase_. That field holds a single RequestOneofCase value, so at
 * most one of the long run of if blocks fires and the stream never carries two request kinds at
 * once. Each block writes a precomputed varint tag and then the nested message, and the blocks run
 * in ascending field-number order. Keeping that order keeps the byte output canonical and stable
 * for a given message.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.mm {

  public sealed partial class Message : pb::IMessage<Message> {

    /// <summary>
    /// The attribute tells debuggers to treat the method as non-user code, so stepping skips it
    /// under Just My Code. The method only reads state and writes bytes; it never changes
    /// requestCase_ or any field, so it can be called more than once and gives the same bytes each
    /// time.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // In proto3 a scalar equal to its default is not sent, so a zero RequestNumber writes
      // nothing. A reader then sees the field as absent and restores it as zero, which gives the
      // same value back.
      if (RequestNumber != 0) {
        // A tag is the field number shifted left three bits, ORed with a wire type. Here 8 = (1 <<
        // 3) | 0, so this is field 1 with wire type 0 (varint), which matches the WriteInt32 that
        // follows. It fits in one byte because it is below 128.
        output.WriteRawTag(8);
        output.WriteInt32(RequestNumber);
      }
      // Each branch compares the discriminator with one case. Because requestCase_ is a single
      // value, the comparisons are mutually exclusive. When the case is None, or some value with
      // no branch, no payload is written at all.
      if (requestCase_ == RequestOneofCase.AsyncAuthRequest) {
        // Two-byte varint tag: the low seven bits of 0x82 give 2, plus 0x19 × 128 = 3200, for a
        // total of 3202. Then 3202 >> 3 = 400 is the field number, and 3202 & 7 = 2 is the
        // length-delimited wire type that WriteMessage needs.
        output.WriteRawTag(0x82, 0x19);
        // WriteMessage first writes the nested message's byte length as a varint, then its bytes.
        // The reader can therefore skip or bound the submessage without knowing its type.
        output.WriteMessage(AsyncAuthRequest);
      }
      // The first tag byte rises by 8 per field, because the field number sits above the three
      // wire-type bits. Here 0x8a gives 10 + 3200 = 3210, which is field 401.
      if (requestCase_ == RequestOneofCase.AsyncDisconnectRequest) {
        output.WriteRawTag(0x8a, 0x19);
        output.WriteMessage(AsyncDisconnectRequest);
      }
      // Fields 402 and 403 have no branch in this method. 0xa2 gives 34 + 3200 = 3234, which is
      // field 404.
      if (requestCase_ == RequestOneofCase.GameCreatedRequest) {
        output.WriteRawTag(0xa2, 0x19);
        output.WriteMessage(GameCreatedRequest);
      }
      if (requestCase_ == RequestOneofCase.EngageGameWithFriendsRequest) {
        output.WriteRawTag(0xaa, 0x19);
        output.WriteMessage(EngageGameWithFriendsRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncConnectedRequest) {
        output.WriteRawTag(0xb2, 0x19);
        output.WriteMessage(AsyncConnectedRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncConnectionErrorRequest) {
        output.WriteRawTag(0xba, 0x19);
        output.WriteMessage(AsyncConnectionErrorRequest);
      }
      if (requestCase_ == RequestOneofCase.AskServerStatisticsRequest) {
        output.WriteRawTag(0xc2, 0x19);
        output.WriteMessage(AskServerStatisticsRequest);
      }
      if (requestCase_ == RequestOneofCase.ServerStatisticsRequest) {
        output.WriteRawTag(0xca, 0x19);
        output.WriteMessage(ServerStatisticsRequest);
      }
      // 0xe2 gives 98 + 3200 = 3298, which is field 412, so 410 and 411 are not written here.
      if (requestCase_ == RequestOneofCase.AsyncUnlinkDeviceRequest) {
        output.WriteRawTag(0xe2, 0x19);
        output.WriteMessage(AsyncUnlinkDeviceRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncDeviceUnlinkedRequest) {
        output.WriteRawTag(0xea, 0x19);
        output.WriteMessage(AsyncDeviceUnlinkedRequest);
      }
      // The second tag byte changes to 0x1f, which is worth 31 × 128 = 3968. Adding 34 from 0xa2
      // gives 4002, which is field 500. That starts a new numbered block after 413.
      if (requestCase_ == RequestOneofCase.ActionRequiredRequest) {
        output.WriteRawTag(0xa2, 0x1f);
        output.WriteMessage(ActionRequiredRequest);
      }
      if (requestCase_ == RequestOneofCase.CommitActionRequest) {
        output.WriteRawTag(0xaa, 0x1f);
        output.WriteMessage(CommitActionRequest);
      }
      if (requestCase_ == RequestOneofCase.MulticastDataRequest) {
        output.WriteRawTag(0xb2, 0x1f);
        output.WriteMessage(MulticastDataRequest);
      }
      if (requestCase_ == RequestOneofCase.ClientDataRequest) {
        output.WriteRawTag(0xba, 0x1f);
        output.WriteMessage(ClientDataRequest);
      }
      if (requestCase_ == RequestOneofCase.PlayerTimeoutRequest) {
        output.WriteRawTag(0xc2, 0x1f);
        output.WriteMessage(PlayerTimeoutRequest);
      }
      if (requestCase_ == RequestOneofCase.ErrorRequest) {
        output.WriteRawTag(0xca, 0x1f);
        output.WriteMessage(ErrorRequest);
      }
      if (requestCase_ == RequestOneofCase.PlayerPresenceUpdateRequest) {
        output.WriteRawTag(0xd2, 0x1f);
        output.WriteMessage(PlayerPresenceUpdateRequest);
      }
      if (requestCase_ == RequestOneofCase.GameOverRequest) {
        output.WriteRawTag(0xda, 0x1f);
        output.WriteMessage(GameOverRequest);
      }
      if (requestCase_ == RequestOneofCase.GameOutcomeRequest) {
        output.WriteRawTag(0xe2, 0x1f);
        output.WriteMessage(GameOutcomeRequest);
      }
      if (requestCase_ == RequestOneofCase.PlayerIdleProgressRequest) {
        output.WriteRawTag(0xea, 0x1f);
        output.WriteMessage(PlayerIdleProgressRequest);
      }
      // 0xfa gives 122 + 3968 = 4090, which is field 511. Field 510 has no branch between this and
      // field 509 above.
      if (requestCase_ == RequestOneofCase.WhatsNewPussycatRequest) {
        output.WriteRawTag(0xfa, 0x1f);
        output.WriteMessage(WhatsNewPussycatRequest);
      }
      // The first byte has wrapped back to 0x82 while the second byte goes up to 0x20. That gives
      // 2 + 32 × 128 = 4098, which is field 512, so it directly follows 511.
      if (requestCase_ == RequestOneofCase.GameStatusReportRequest) {
        output.WriteRawTag(0x82, 0x20);
        output.WriteMessage(GameStatusReportRequest);
      }
      if (requestCase_ == RequestOneofCase.GameForfeitRequest) {
        output.WriteRawTag(0x8a, 0x20);
        output.WriteMessage(GameForfeitRequest);
      }
      if (requestCase_ == RequestOneofCase.GameForfeitedRequest) {
        output.WriteRawTag(0x92, 0x20);
        output.WriteMessage(GameForfeitedRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncBuddyListRequest) {
        output.WriteRawTag(0x9a, 0x20);
        output.WriteMessage(AsyncBuddyListRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncBuddyListContentRequest) {
        output.WriteRawTag(0xa2, 0x20);
        output.WriteMessage(AsyncBuddyListContentRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncBuddyPresencePartialUpdateRequest) {
        output.WriteRawTag(0xaa, 0x20);
        output.WriteMessage(AsyncBuddyPresencePartialUpdateRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncBuddyManagementRequest) {
        output.WriteRawTag(0xb2, 0x20);
        output.WriteMessage(AsyncBuddyManagementRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncBuddyAddedRequest) {
        output.WriteRawTag(0xba, 0x20);
        output.WriteMessage(AsyncBuddyAddedRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncBuddyRemovedRequest) {
        output.WriteRawTag(0xc2, 0x20);
        output.WriteMessage(AsyncBuddyRemovedRequest);
      }
      // 0xd2 with 0x20 gives 82 + 4096 = 4178, which is field 522. Field 521 is skipped after
      // field 520 above.
      if (requestCase_ == RequestOneofCase.GameOutcomeConfirmationRequest) {
        output.WriteRawTag(0xd2, 0x20);
        output.WriteMessage(GameOutcomeConfirmationRequest);
      }
      if (requestCase_ == RequestOneofCase.ActionCommitedRequest) {
        output.WriteRawTag(0xda, 0x20);
        output.WriteMessage(ActionCommitedRequest);
      }
      if (requestCase_ == RequestOneofCase.MulticastChatRequest) {
        output.WriteRawTag(0xe2, 0x20);
        output.WriteMessage(MulticastChatRequest);
      }
      if (requestCase_ == RequestOneofCase.ClientChatRequest) {
        output.WriteRawTag(0xea, 0x20);
        output.WriteMessage(ClientChatRequest);
      }
      if (requestCase_ == RequestOneofCase.ClientChatBlockedRequest) {
        output.WriteRawTag(0xf2, 0x20);
        output.WriteMessage(ClientChatBlockedRequest);
      }
      if (requestCase_ == RequestOneofCase.RegisterPresenceRequest) {
        output.WriteRawTag(0xfa, 0x20);
        output.WriteMessage(RegisterPresenceRequest);
      }
      // 0x82 with 0x21 gives 2 + 4224 = 4226, which is field 528.
      if (requestCase_ == RequestOneofCase.UnregisterPresenceRequest) {
        output.WriteRawTag(0x82, 0x21);
        output.WriteMessage(UnregisterPresenceRequest);
      }
      // 0x92 with 0x21 gives 18 + 4224 = 4242, which is field 530. Field 529 has no branch.
      if (requestCase_ == RequestOneofCase.GameAbortedRequest) {
        output.WriteRawTag(0x92, 0x21);
        output.WriteMessage(GameAbortedRequest);
      }
      if (requestCase_ == RequestOneofCase.GameAbortedConfirmationRequest) {
        output.WriteRawTag(0x9a, 0x21);
        output.WriteMessage(GameAbortedConfirmationRequest);
      }
      if (requestCase_ == RequestOneofCase.SubscribePresenceRequest) {
        output.WriteRawTag(0xa2, 0x21);
        output.WriteMessage(SubscribePresenceRequest);
      }
      if (requestCase_ == RequestOneofCase.UnsubscribePresenceRequest) {
        output.WriteRawTag(0xaa, 0x21);
        output.WriteMessage(UnsubscribePresenceRequest);
      }
      if (requestCase_ == RequestOneofCase.SwitchedToGameRequest) {
        output.WriteRawTag(0xb2, 0x21);
        output.WriteMessage(SwitchedToGameRequest);
      }
      if (requestCase_ == RequestOneofCase.GetChatHistoryRequest) {
        output.WriteRawTag(0xba, 0x21);
        output.WriteMessage(GetChatHistoryRequest);
      }
      if (requestCase_ == RequestOneofCase.ClientChatHistoryRequest) {
        output.WriteRawTag(0xc2, 0x21);
        output.WriteMessage(ClientChatHistoryRequest);
      }
      if (requestCase_ == RequestOneofCase.PlayerReplacedRequest) {
        output.WriteRawTag(0xca, 0x21);
        output.WriteMessage(PlayerReplacedRequest);
      }
      if (requestCase_ == RequestOneofCase.LeaveSyncGameRequest) {
        output.WriteRawTag(0xd2, 0x21);
        output.WriteMessage(LeaveSyncGameRequest);
      }
      if (requestCase_ == RequestOneofCase.ResumeSyncGameRequest) {
        output.WriteRawTag(0xda, 0x21);
        output.WriteMessage(ResumeSyncGameRequest);
      }
      if (requestCase_ == RequestOneofCase.AnswerInvitationRequest) {
        output.WriteRawTag(0xe2, 0x21);
        output.WriteMessage(AnswerInvitationRequest);
      }
      if (requestCase_ == RequestOneofCase.InvitationAnsweredRequest) {
        output.WriteRawTag(0xea, 0x21);
        output.WriteMessage(InvitationAnsweredRequest);
      }
      // 0xfa with 0x21 gives 122 + 4224 = 4346, which is field 543. Field 542 is skipped.
      if (requestCase_ == RequestOneofCase.ClockPausedRequest) {
        output.WriteRawTag(0xfa, 0x21);
        output.WriteMessage(ClockPausedRequest);
      }
      // 0x8a with 0x22 gives 10 + 4352 = 4362, which is field 545. Field 544 is skipped.
      if (requestCase_ == RequestOneofCase.ClockResumedRequest) {
        output.WriteRawTag(0x8a, 0x22);
        output.WriteMessage(ClockResumedRequest);
      }
      if (requestCase_ == RequestOneofCase.GetClocksRequest) {
        output.WriteRawTag(0x92, 0x22);
        output.WriteMessage(GetClocksRequest);
      }
      if (requestCase_ == RequestOneofCase.ClocksStatusRequest) {
        output.WriteRawTag(0x9a, 0x22);
        output.WriteMessage(ClocksStatusRequest);
      }
      // 0x82 with 0x23 gives 2 + 4480 = 4482, which is field 560. That starts another block after
      // field 548.
      if (requestCase_ == RequestOneofCase.AsyncIgnoreListRequest) {
        output.WriteRawTag(0x82, 0x23);
        output.WriteMessage(AsyncIgnoreListRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncIgnoreListContentRequest) {
        output.WriteRawTag(0x8a, 0x23);
        output.WriteMessage(AsyncIgnoreListContentRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncIgnoreManagementRequest) {
        output.WriteRawTag(0x92, 0x23);
        output.WriteMessage(AsyncIgnoreManagementRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncIgnoreAddedRequest) {
        output.WriteRawTag(0x9a, 0x23);
        output.WriteMessage(AsyncIgnoreAddedRequest);
      }
      if (requestCase_ == RequestOneofCase.AsyncIgnoreRemovedRequest) {
        output.WriteRawTag(0xa2, 0x23);
        output.WriteMessage(AsyncIgnoreRemovedRequest);
      }
      if (requestCase_ == RequestOneofCase.UserUpdateDataRequiredRequest) {
        output.WriteRawTag(0xaa, 0x23);
        output.WriteMessage(UserUpdateDataRequiredRequest);
      }
      if (requestCase_ == RequestOneofCase.UpdateUserDataRequest) {
        output.WriteRawTag(0xb2, 0x23);
        output.WriteMessage(UpdateUserDataRequest);
      }
      if (requestCase_ == RequestOneofCase.UserDataUpdatedRequest) {
        output.WriteRawTag(0xba, 0x23);
        output.WriteMessage(UserDataUpdatedRequest);
      }
      if (requestCase_ == RequestOneofCase.GameStateUpdatedRequest) {
        output.WriteRawTag(0xc2, 0x23);
        output.WriteMessage(GameStateUpdatedRequest);
      }
      if (requestCase_ == RequestOneofCase.GameUserDataUpdatedRequest) {
        output.WriteRawTag(0xca, 0x23);
        output.WriteMessage(GameUserDataUpdatedRequest);
      }
      if (requestCase_ == RequestOneofCase.InterruptActionRequest) {
        output.WriteRawTag(0xd2, 0x23);
        output.WriteMessage(InterruptActionRequest);
      }
      if (requestCase_ == RequestOneofCase.ActionInterruptedRequest) {
        output.WriteRawTag(0xda, 0x23);
        output.WriteMessage(ActionInterruptedRequest);
      }
      if (requestCase_ == RequestOneofCase.InterruptionOverRequest) {
        output.WriteRawTag(0xe2, 0x23);
        output.WriteMessage(InterruptionOverRequest);
      }
      if (requestCase_ == RequestOneofCase.InterruptActionErrorRequest) {
        output.WriteRawTag(0xea, 0x23);
        output.WriteMessage(InterruptActionErrorRequest);
      }
      // 0xc2 with 0x25 gives 66 + 4736 = 4802, which is field 600. The lines from here through 353
      // use fields 600 to 616 in order.
      if (requestCase_ == RequestOneofCase.EnterLobbyRequest) {
        output.WriteRawTag(0xc2, 0x25);
        output.WriteMessage(EnterLobbyRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyEnteredRequest) {
        output.WriteRawTag(0xca, 0x25);
        output.WriteMessage(LobbyEnteredRequest);
      }
      if (requestCase_ == RequestOneofCase.ExitLobbyRequest) {
        output.WriteRawTag(0xd2, 0x25);
        output.WriteMessage(ExitLobbyRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyExitedRequest) {
        output.WriteRawTag(0xda, 0x25);
        output.WriteMessage(LobbyExitedRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyPlayerListRequest) {
        output.WriteRawTag(0xe2, 0x25);
        output.WriteMessage(LobbyPlayerListRequest);
      }
      if (requestCase_ == RequestOneofCase.AskPlayerInfoRequest) {
        output.WriteRawTag(0xea, 0x25);
        output.WriteMessage(AskPlayerInfoRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyPlayerInfoRequest) {
        output.WriteRawTag(0xf2, 0x25);
        output.WriteMessage(LobbyPlayerInfoRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyCreateGameRequest) {
        output.WriteRawTag(0xfa, 0x25);
        output.WriteMessage(LobbyCreateGameRequest);
      }
      // 0x82 with 0x26 gives 2 + 4864 = 4866, which is field 608. The second byte has moved from
      // 0x25 to 0x26 with no gap in field numbers.
      if (requestCase_ == RequestOneofCase.LobbyGameCreatedRequest) {
        output.WriteRawTag(0x82, 0x26);
        output.WriteMessage(LobbyGameCreatedRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyGameListRequest) {
        output.WriteRawTag(0x8a, 0x26);
        output.WriteMessage(LobbyGameListRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyJoinGameRequest) {
        output.WriteRawTag(0x92, 0x26);
        output.WriteMessage(LobbyJoinGameRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyNewPlayerRequest) {
        output.WriteRawTag(0x9a, 0x26);
        output.WriteMessage(LobbyNewPlayerRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyJoinDeniedRequest) {
        output.WriteRawTag(0xa2, 0x26);
        output.WriteMessage(LobbyJoinDeniedRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyLeaveGameRequest) {
        output.WriteRawTag(0xaa, 0x26);
        output.WriteMessage(LobbyLeaveGameRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyPlayerLeftGameRequest) {
        output.WriteRawTag(0xb2, 0x26);
        output.WriteMessage(LobbyPlayerLeftGameRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyStartGameRequest) {
        output.WriteRawTag(0xba, 0x26);
        output.WriteMessage(LobbyStartGameRequest);
      }
      if (requestCase_ == RequestOneofCase.LobbyStartGameDeniedRequest) {
        output.WriteRawTag(0xc2, 0x26);
        output.WriteMessage(LobbyStartGameDeniedRequest);
      }
      // 0xe2 with 0x26 gives 98 + 4864 = 4962, which is field 620.
      if (requestCase_ == RequestOneofCase.SubscribeToObservableGameListRequest) {
        output.WriteRawTag(0xe2, 0x26);
        output.WriteMessage(SubscribeToObservableGameListRequest);
      }
      if (requestCase_ == RequestOneofCase.SubscribedToObservableGameListRequest) {
        output.WriteRawTag(0xea, 0x26);
        output.WriteMessage(SubscribedToObservableGameListRequest);
      }
      if (requestCase_ == RequestOneofCase.ObservableGameListRequest) {
        output.WriteRawTag(0xf2, 0x26);
        output.WriteMessage(ObservableGameListRequest);
      }
      // 0xb2 with 0x27 gives 50 + 4992 = 5042, which is field 630.
      if (requestCase_ == RequestOneofCase.AskAnyPlayerInfoRequest) {
        output.WriteRawTag(0xb2, 0x27);
        output.WriteMessage(AskAnyPlayerInfoRequest);
      }
      if (requestCase_ == RequestOneofCase.PlayerInfoRequest) {
        output.WriteRawTag(0xba, 0x27);
        output.WriteMessage(PlayerInfoRequest);
      }
      // 0xd2 with 0x28 gives 82 + 5120 = 5202, which is field 650. The next two branches are 651
      // and 652.
      if (requestCase_ == RequestOneofCase.StartObserveGameRequest) {
        output.WriteRawTag(0xd2, 0x28);
        output.WriteMessage(StartObserveGameRequest);
      }
      if (requestCase_ == RequestOneofCase.StopObserveGameRequest) {
        output.WriteRawTag(0xda, 0x28);
        output.WriteMessage(StopObserveGameRequest);
      }
      if (requestCase_ == RequestOneofCase.GameObservedRequest) {
        output.WriteRawTag(0xe2, 0x28);
        output.WriteMessage(GameObservedRequest);
      }
      // 0xca with 0x30 gives 74 + 48 × 128 = 6218, and 6218 >> 3 = 777. This is the highest field
      // written, so it comes last among the known fields.
      if (requestCase_ == RequestOneofCase.PingRequest) {
        output.WriteRawTag(0xca, 0x30);
        output.WriteMessage(PingRequest);
      }
      // Fields that were read during parsing but are not known to this message are kept in
      // _unknownFields. Writing them after the known fields lets a message pass through this code
      // without losing data it doesn't model. When nothing unknown was seen the set is null, and
      // nothing is written.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }
  }
}
#endregion
