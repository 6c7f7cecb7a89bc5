/*
 * Parses protobuf wire-format input into a Message, merging what it reads into the fields already
 * set rather than clearing them first. MergeFrom pulls one tag at a time from the CodedInputStream
 * and switches on the whole tag value, so a field is handled only when both its field number and
 * its wire type match a case. Field 1 is a plain varint, and every other handled tag is a
 * length-delimited embedded message that fills one member of the Request oneof, tracked by
 * requestCase_. Each of those cases builds a fresh sub-message, carries over the current one if
 * that member is active, parses into it and then assigns it. Any tag without a case, including a
 * known field number sent with another wire type, goes to _unknownFields instead of being dropped.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace com.zenmerix.mm {

  /// <summary>
  ///* An asynchronous message structure used for client server communications
  /// </summary>
  public sealed partial class Message : pb::IMessage<Message> {
    /// <summary>
    /// Reads until ReadTag returns 0, which the library does at the end of the input or at the end
    /// of the length limit set for an enclosing embedded message, so the same method serves a
    /// top-level buffer and a Message nested inside another. Fields are applied as they arrive: if
    /// a later read throws on malformed or truncated data, the fields parsed before it stay changed
    /// in this instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Holds the full tag: the field number shifted left by three, with the wire type in the low
      // three bits. For example 8 is field 1 with wire type 0 (varint), and 3202 is 400 × 8 + 2,
      // field 400 with wire type 2 (length-delimited).
      uint tag;
      // Zero is never a valid tag, so it doubles as the stop signal. Duplicates are not rejected;
      // each occurrence of a field is handled again in arrival order.
      while ((tag = input.ReadTag()) != 0) {
      // The cases match exact tag values, so their order does not matter, and the default written
      // first still runs only when no other case matches.
      switch(tag) {
          default:
            // MergeFieldFrom creates the set on first use and returns it, so the result has to be
            // stored back. It consumes the whole field, including a full length-delimited payload,
            // so parsing resumes at the next tag. Tag 3218 (field 402) lands here, and so does tag
            // 9, which is field 1 sent with wire type 1.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Field 1 as a varint. A plain assignment instead of a merge means that when field 1
          // appears twice, the later value wins. A negative int32 travels as a ten-byte varint,
          // and ReadInt32 accepts that form.
          case 8: {
            RequestNumber = input.ReadInt32();
            break;
          }
          // Field 400. This shows the steps every oneof case below repeats: build a fresh
          // AsyncAuthRequest, copy in the current one only when requestCase_ says it is the active
          // member, parse the length-delimited bytes on top, then assign it. The copy lets two
          // field-400 entries on the wire combine, as protobuf requires for embedded messages. If
          // another member was active, nothing is copied and the assignment replaces it, since a
          // oneof holds one member at a time.
          case 3202: {
            global::com.zenmerix.async.AsyncAuthRequest subBuilder = new global::com.zenmerix.async.AsyncAuthRequest();
            // Only the active member has content worth carrying forward; any other member is about
            // to be replaced, so merging it would be wrong.
            if (requestCase_ == RequestOneofCase.AsyncAuthRequest) {
              subBuilder.MergeFrom(AsyncAuthRequest);
            }
            // ReadMessage reads the length prefix, limits the stream to that many bytes and parses
            // the sub-message inside that window. It throws on truncated data or when nesting
            // passes the stream's recursion limit, and then the assignment below is skipped.
            input.ReadMessage(subBuilder);
            // Assigning only after the whole sub-message has parsed means a failed read never
            // installs a half-filled object; the earlier oneof value stays as it was.
            AsyncAuthRequest = subBuilder;
            break;
          }
          // Field 401 (3210 = 401 × 8 + 2), read with the same merge-then-assign steps as field
          // 400.
          case 3210: {
            global::com.zenmerix.async.AsyncDisconnectRequest subBuilder = new global::com.zenmerix.async.AsyncDisconnectRequest();
            if (requestCase_ == RequestOneofCase.AsyncDisconnectRequest) {
              subBuilder.MergeFrom(AsyncDisconnectRequest);
            }
            input.ReadMessage(subBuilder);
            AsyncDisconnectRequest = subBuilder;
            break;
          }
          // Field 404. Tags 3218 and 3226, for fields 402 and 403, have no case and fall to the
          // default branch.
          case 3234: {
            global::com.zenmerix.async.GameCreatedRequest subBuilder = new global::com.zenmerix.async.GameCreatedRequest();
            if (requestCase_ == RequestOneofCase.GameCreatedRequest) {
              subBuilder.MergeFrom(GameCreatedRequest);
            }
            input.ReadMessage(subBuilder);
            GameCreatedRequest = subBuilder;
            break;
          }
          // Field 405. If this entry follows an auth request on the wire, the oneof switches to
          // this member and the auth request is no longer held.
          case 3242: {
            global::com.zenmerix.async.EngageGameWithFriendsRequest subBuilder = new global::com.zenmerix.async.EngageGameWithFriendsRequest();
            if (requestCase_ == RequestOneofCase.EngageGameWithFriendsRequest) {
              subBuilder.MergeFrom(EngageGameWithFriendsRequest);
            }
            input.ReadMessage(subBuilder);
            EngageGameWithFriendsRequest = subBuilder;
            break;
          }
          // Field 406 (3250 − 2 = 3248, and 3248 / 8 = 406).
          case 3250: {
            global::com.zenmerix.async.AsyncConnectedRequest subBuilder = new global::com.zenmerix.async.AsyncConnectedRequest();
            if (requestCase_ == RequestOneofCase.AsyncConnectedRequest) {
              subBuilder.MergeFrom(AsyncConnectedRequest);
            }
            input.ReadMessage(subBuilder);
            AsyncConnectedRequest = subBuilder;
            break;
          }
          // Field 407. A zero-length payload still installs an empty AsyncConnectionErrorRequest
          // and makes it the active member.
          case 3258: {
            global::com.zenmerix.async.AsyncConnectionErrorRequest subBuilder = new global::com.zenmerix.async.AsyncConnectionErrorRequest();
            if (requestCase_ == RequestOneofCase.AsyncConnectionErrorRequest) {
              subBuilder.MergeFrom(AsyncConnectionErrorRequest);
            }
            input.ReadMessage(subBuilder);
            AsyncConnectionErrorRequest = subBuilder;
            break;
          }
          // Field 408, same pattern.
          case 3266: {
            global::com.zenmerix.async.AskServerStatisticsRequest subBuilder = new global::com.zenmerix.async.AskServerStatisticsRequest();
            if (requestCase_ == RequestOneofCase.AskServerStatisticsRequest) {
              subBuilder.MergeFrom(AskServerStatisticsRequest);
            }
            input.ReadMessage(subBuilder);
            AskServerStatisticsRequest = subBuilder;
            break;
          }
          // Field 409 (3274 = 409 × 8 + 2).
          case 3274: {
            global::com.zenmerix.async.ServerStatisticsRequest subBuilder = new global::com.zenmerix.async.ServerStatisticsRequest();
            if (requestCase_ == RequestOneofCase.ServerStatisticsRequest) {
              subBuilder.MergeFrom(ServerStatisticsRequest);
            }
            input.ReadMessage(subBuilder);
            ServerStatisticsRequest = subBuilder;
            break;
          }
          // Field 412. Tags 3282 and 3290, for fields 410 and 411, have no case and are kept as
          // unknown fields.
          case 3298: {
            global::com.zenmerix.async.AsyncUnlinkDeviceRequest subBuilder = new global::com.zenmerix.async.AsyncUnlinkDeviceRequest();
            if (requestCase_ == RequestOneofCase.AsyncUnlinkDeviceRequest) {
              subBuilder.MergeFrom(AsyncUnlinkDeviceRequest);
            }
            input.ReadMessage(subBuilder);
            AsyncUnlinkDeviceRequest = subBuilder;
            break;
          }
          // Field 413, the last of the numbers in the 400s that this switch handles.
          case 3306: {
            global::com.zenmerix.async.AsyncDeviceUnlinkedRequest subBuilder = new global::com.zenmerix.async.AsyncDeviceUnlinkedRequest();
            if (requestCase_ == RequestOneofCase.AsyncDeviceUnlinkedRequest) {
              subBuilder.MergeFrom(AsyncDeviceUnlinkedRequest);
            }
            input.ReadMessage(subBuilder);
            AsyncDeviceUnlinkedRequest = subBuilder;
            break;
          }
          // Field 500 (4002 = 500 × 8 + 2). Numbers 414 through 499 have no case here, so any of
          // them sent as tags goes to _unknownFields.
          case 4002: {
            global::com.zenmerix.async.ActionRequiredRequest subBuilder = new global::com.zenmerix.async.ActionRequiredRequest();
            if (requestCase_ == RequestOneofCase.ActionRequiredRequest) {
              subBuilder.MergeFrom(ActionRequiredRequest);
            }
            input.ReadMessage(subBuilder);
            ActionRequiredRequest = subBuilder;
            break;
          }
          // Field 501. Two field-501 entries in one stream merge into a single
          // CommitActionRequest, because the second sees this member as active.
          case 4010: {
            global::com.zenmerix.async.CommitActionRequest subBuilder = new global::com.zenmerix.async.CommitActionRequest();
            if (requestCase_ == RequestOneofCase.CommitActionRequest) {
              subBuilder.MergeFrom(CommitActionRequest);
            }
            input.ReadMessage(subBuilder);
            CommitActionRequest = subBuilder;
            break;
          }
          // Field 502, same pattern.
          case 4018: {
            global::com.zenmerix.async.MulticastDataRequest subBuilder = new global::com.zenmerix.async.MulticastDataRequest();
            if (requestCase_ == RequestOneofCase.MulticastDataRequest) {
              subBuilder.MergeFrom(MulticastDataRequest);
            }
            input.ReadMessage(subBuilder);
            MulticastDataRequest = subBuilder;
            break;
          }
          // Field 503 (4026 − 2 = 4024, and 4024 / 8 = 503).
          case 4026: {
            global::com.zenmerix.async.ClientDataRequest subBuilder = new global::com.zenmerix.async.ClientDataRequest();
            if (requestCase_ == RequestOneofCase.ClientDataRequest) {
              subBuilder.MergeFrom(ClientDataRequest);
            }
            input.ReadMessage(subBuilder);
            ClientDataRequest = subBuilder;
            break;
          }
          // Field 504.
          case 4034: {
            global::com.zenmerix.async.PlayerTimeoutRequest subBuilder = new global::com.zenmerix.async.PlayerTimeoutRequest();
            if (requestCase_ == RequestOneofCase.PlayerTimeoutRequest) {
              subBuilder.MergeFrom(PlayerTimeoutRequest);
            }
            input.ReadMessage(subBuilder);
            PlayerTimeoutRequest = subBuilder;
            break;
          }
          // Field 505. This member is a message in the oneof like the others; choosing it does not
          // stop the loop, and later tags are still read.
          case 4042: {
            global::com.zenmerix.async.ErrorRequest subBuilder = new global::com.zenmerix.async.ErrorRequest();
            if (requestCase_ == RequestOneofCase.ErrorRequest) {
              subBuilder.MergeFrom(ErrorRequest);
            }
            input.ReadMessage(subBuilder);
            ErrorRequest = subBuilder;
            break;
          }
          // Field 506.
          case 4050: {
            global::com.zenmerix.async.PlayerPresenceUpdateRequest subBuilder = new global::com.zenmerix.async.PlayerPresenceUpdateRequest();
            if (requestCase_ == RequestOneofCase.PlayerPresenceUpdateRequest) {
              subBuilder.MergeFrom(PlayerPresenceUpdateRequest);
            }
            input.ReadMessage(subBuilder);
            PlayerPresenceUpdateRequest = subBuilder;
            break;
          }
          // Field 507 (4058 = 507 × 8 + 2).
          case 4058: {
            global::com.zenmerix.async.GameOverRequest subBuilder = new global::com.zenmerix.async.GameOverRequest();
            if (requestCase_ == RequestOneofCase.GameOverRequest) {
              subBuilder.MergeFrom(GameOverRequest);
            }
            input.ReadMessage(subBuilder);
            GameOverRequest = subBuilder;
            break;
          }
          // Field 508. When both 4058 and 4066 appear, whichever comes later on the wire is the
          // member left set.
          case 4066: {
            global::com.zenmerix.async.GameOutcomeRequest subBuilder = new global::com.zenmerix.async.GameOutcomeRequest();
            if (requestCase_ == RequestOneofCase.GameOutcomeRequest) {
              subBuilder.MergeFrom(GameOutcomeRequest);
            }
            input.ReadMessage(subBuilder);
            GameOutcomeRequest = subBuilder;
            break;
          }
          // Field 509.
          case 4074: {
            global::com.zenmerix.async.PlayerIdleProgressRequest subBuilder = new global::com.zenmerix.async.PlayerIdleProgressRequest();
            if (requestCase_ == RequestOneofCase.PlayerIdleProgressRequest) {
              subBuilder.MergeFrom(PlayerIdleProgressRequest);
            }
            input.ReadMessage(subBuilder);
            PlayerIdleProgressRequest = subBuilder;
            break;
          }
          // Field 511. Tag 4082 (field 510) has no case and goes to the default branch.
          case 4090: {
            global::com.zenmerix.async.WhatsNewPussycatRequest subBuilder = new global::com.zenmerix.async.WhatsNewPussycatRequest();
            if (requestCase_ == RequestOneofCase.WhatsNewPussycatRequest) {
              subBuilder.MergeFrom(WhatsNewPussycatRequest);
            }
            input.ReadMessage(subBuilder);
            WhatsNewPussycatRequest = subBuilder;
            break;
          }
          // Field 512 (4098 − 2 = 4096, and 4096 / 8 = 512).
          case 4098: {
            global::com.zenmerix.async.GameStatusReportRequest subBuilder = new global::com.zenmerix.async.GameStatusReportRequest();
            if (requestCase_ == RequestOneofCase.GameStatusReportRequest) {
              subBuilder.MergeFrom(GameStatusReportRequest);
            }
            input.ReadMessage(subBuilder);
            GameStatusReportRequest = subBuilder;
            break;
          }
          // Field 513.
          case 4106: {
            global::com.zenmerix.async.GameForfeitRequest subBuilder = new global::com.zenmerix.async.GameForfeitRequest();
            if (requestCase_ == RequestOneofCase.GameForfeitRequest) {
              subBuilder.MergeFrom(GameForfeitRequest);
            }
            input.ReadMessage(subBuilder);
            GameForfeitRequest = subBuilder;
            break;
          }
          // Field 514, same pattern.
          case 4114: {
            global::com.zenmerix.async.GameForfeitedRequest subBuilder = new global::com.zenmerix.async.GameForfeitedRequest();
            if (requestCase_ == RequestOneofCase.GameForfeitedRequest) {
              subBuilder.MergeFrom(GameForfeitedRequest);
            }
            input.ReadMessage(subBuilder);
            GameForfeitedRequest = subBuilder;
            break;
          }
          // Field 515.
          case 4122: {
            global::com.zenmerix.async.AsyncBuddyListRequest subBuilder = new global::com.zenmerix.async.AsyncBuddyListRequest();
            if (requestCase_ == RequestOneofCase.AsyncBuddyListRequest) {
              subBuilder.MergeFrom(AsyncBuddyListRequest);
            }
            input.ReadMessage(subBuilder);
            AsyncBuddyListRequest = subBuilder;
            break;
          }
          // Field 516.
          case 4130: {
            global::com.zenmerix.async.AsyncBuddyListContentRequest subBuilder = new global::com.zenmerix.async.AsyncBuddyListContentRequest();
            if (requestCase_ == RequestOneofCase.AsyncBuddyListContentRequest) {
              subBuilder.MergeFrom(AsyncBuddyListContentRequest);
            }
            input.ReadMessage(subBuilder);
            AsyncBuddyListContentRequest = subBuilder;
            break;
          }
          // Field 517. As a partial update it is merged into any active
          // AsyncBuddyPresencePartialUpdateRequest, not swapped for it, when the field repeats.
          case 4138: {
            global::com.zenmerix.async.AsyncBuddyPresencePartialUpdateRequest subBuilder = new global::com.zenmerix.async.AsyncBuddyPresencePartialUpdateRequest();
            if (requestCase_ == RequestOneofCase.AsyncBuddyPresencePartialUpdateRequest) {
              subBuilder.MergeFrom(AsyncBuddyPresencePartialUpdateRequest);
            }
            input.ReadMessage(subBuilder);
            AsyncBuddyPresencePartialUpdateRequest = subBuilder;
            break;
          }
          // Field 518.
          case 4146: {
            global::com.zenmerix.async.AsyncBuddyManagementRequest subBuilder = new global::com.zenmerix.async.AsyncBuddyManagementRequest();
            if (requestCase_ == RequestOneofCase.AsyncBuddyManagementRequest) {
              subBuilder.MergeFrom(AsyncBuddyManagementRequest);
            }
            input.ReadMessage(subBuilder);
            AsyncBuddyManagementRequest = subBuilder;
            break;
          }
          // Field 519.
          case 4154: {
            global::com.zenmerix.async.AsyncBuddyAddedRequest subBuilder = new global::com.zenmerix.async.AsyncBuddyAddedRequest();
            if (requestCase_ == RequestOneofCase.AsyncBuddyAddedRequest) {
              subBuilder.MergeFrom(AsyncBuddyAddedRequest);
            }
            input.ReadMessage(subBuilder);
            AsyncBuddyAddedRequest = subBuilder;
            break;
          }
          // Field 520 (4162 = 520 × 8 + 2).
          case 4162: {
            global::com.zenmerix.async.AsyncBuddyRemovedRequest subBuilder = new global::com.zenmerix.async.AsyncBuddyRemovedRequest();
            if (requestCase_ == RequestOneofCase.AsyncBuddyRemovedRequest) {
              subBuilder.MergeFrom(AsyncBuddyRemovedRequest);
            }
            input.ReadMessage(subBuilder);
            AsyncBuddyRemovedRequest = subBuilder;
            break;
          }
          // Field 522. Tag 4170 (field 521) has no case and is kept in _unknownFields.
          case 4178: {
            global::com.zenmerix.async.GameOutcomeConfirmationRequest subBuilder = new global::com.zenmerix.async.GameOutcomeConfirmationRequest();
            if (requestCase_ == RequestOneofCase.GameOutcomeConfirmationRequest) {
              subBuilder.MergeFrom(GameOutcomeConfirmationRequest);
            }
            input.ReadMessage(subBuilder);
            GameOutcomeConfirmationRequest = subBuilder;
            break;
          }
          // Field 523.
          case 4186: {
            global::com.zenmerix.async.ActionCommitedRequest subBuilder = new global::com.zenmerix.async.ActionCommitedRequest();
            if (requestCase_ == RequestOneofCase.ActionCommitedRequest) {
              subBuilder.MergeFrom(ActionCommitedRequest);
            }
            input.ReadMessage(subBuilder);
            ActionCommitedRequest = subBuilder;
            break;
          }
          // Field 524.
          case 4194: {
            global::com.zenmerix.async.MulticastChatRequest subBuilder = new global::com.zenmerix.async.MulticastChatRequest();
            if (requestCase_ == RequestOneofCase.MulticastChatRequest) {
              subBuilder.MergeFrom(MulticastChatRequest);
            }
            input.ReadMessage(subBuilder);
            MulticastChatRequest = subBuilder;
            break;
          }
          // Field 525 (4202 − 2 = 4200, and 4200 / 8 = 525).
          case 4202: {
            global::com.zenmerix.async.ClientChatRequest subBuilder = new global::com.zenmerix.async.ClientChatRequest();
            if (requestCase_ == RequestOneofCase.ClientChatRequest) {
              subBuilder.MergeFrom(ClientChatRequest);
            }
            input.ReadMessage(subBuilder);
            ClientChatRequest = subBuilder;
            break;
          }
          // Field 526.
          case 4210: {
            global::com.zenmerix.async.ClientChatBlockedRequest subBuilder = new global::com.zenmerix.async.ClientChatBlockedRequest();
            if (requestCase_ == RequestOneofCase.ClientChatBlockedRequest) {
              subBuilder.MergeFrom(ClientChatBlockedRequest);
            }
            input.ReadMessage(subBuilder);
            ClientChatBlockedRequest = subBuilder;
            break;
          }
          // Field 527.
          case 4218: {
            global::com.zenmerix.async.RegisterPresenceRequest subBuilder = new global::com.zenmerix.async.RegisterPresenceRequest();
            if (requestCase_ == RequestOneofCase.RegisterPresenceRequest) {
              subBuilder.MergeFrom(RegisterPresenceRequest);
            }
            input.ReadMessage(subBuilder);
            RegisterPresenceRequest = subBuilder;
            break;
          }
          // Field 528.
          case 4226: {
            global::com.zenmerix.async.UnregisterPresenceRequest subBuilder = new global::com.zenmerix.async.UnregisterPresenceRequest();
            if (requestCase_ == RequestOneofCase.UnregisterPresenceRequest) {
              subBuilder.MergeFrom(UnregisterPresenceRequest);
            }
            input.ReadMessage(subBuilder);
            UnregisterPresenceRequest = subBuilder;
            break;
          }
          // Field 530. Tag 4234 (field 529) has no case.
          case 4242: {
            global::com.zenmerix.async.GameAbortedRequest subBuilder = new global::com.zenmerix.async.GameAbortedRequest();
            if (requestCase_ == RequestOneofCase.GameAbortedRequest) {
              subBuilder.MergeFrom(GameAbortedRequest);
            }
            input.ReadMessage(subBuilder);
            GameAbortedRequest = subBuilder;
            break;
          }
          // Field 531.
          case 4250: {
            global::com.zenmerix.async.GameAbortedConfirmationRequest subBuilder = new global::com.zenmerix.async.GameAbortedConfirmationRequest();
            if (requestCase_ == RequestOneofCase.GameAbortedConfirmationRequest) {
              subBuilder.MergeFrom(GameAbortedConfirmationRequest);
            }
            input.ReadMessage(subBuilder);
            GameAbortedConfirmationRequest = subBuilder;
            break;
          }
          // Field 532. The parsed type is SubscribePresenceServiceRequest while the oneof case and
          // the property are named SubscribePresenceRequest; the check and the assignment both use
          // the property name, so they refer to the same member.
          case 4258: {
            global::com.zenmerix.async.SubscribePresenceServiceRequest subBuilder = new global::com.zenmerix.async.SubscribePresenceServiceRequest();
            if (requestCase_ == RequestOneofCase.SubscribePresenceRequest) {
              subBuilder.MergeFrom(SubscribePresenceRequest);
            }
            input.ReadMessage(subBuilder);
            SubscribePresenceRequest = subBuilder;
            break;
          }
          // Field 533. As with field 532, the type name UnsubscribePresenceServiceRequest differs
          // from the case and property name UnsubscribePresenceRequest used on both sides of the
          // merge.
          case 4266: {
            global::com.zenmerix.async.UnsubscribePresenceServiceRequest subBuilder = new global::com.zenmerix.async.UnsubscribePresenceServiceRequest();
            if (requestCase_ == RequestOneofCase.UnsubscribePresenceRequest) {
              subBuilder.MergeFrom(UnsubscribePresenceRequest);
            }
            input.ReadMessage(subBuilder);
            UnsubscribePresenceRequest = subBuilder;
            break;
          }
          // Field 534 (4274 = 534 × 8 + 2).
          case 4274: {
            global::com.zenmerix.async.SwitchedToGameRequest subBuilder = new global::com.zenmerix.async.SwitchedToGameRequest();
            if (requestCase_ == RequestOneofCase.SwitchedToGameRequest) {
              subBuilder.MergeFrom(SwitchedToGameRequest);
            }
            input.ReadMessage(subBuilder);
            SwitchedToGameRequest = subBuilder;
            break;
          }
          // Field 535.
          case 4282: {
            global::com.zenmerix.async.GetChatHistoryRequest subBuilder = new global::com.zenmerix.async.GetChatHistoryRequest();
            if (requestCase_ == RequestOneofCase.GetChatHistoryRequest) {
              subBuilder.MergeFrom(GetChatHistoryRequest);
            }
            input.ReadMessage(subBuilder);
            GetChatHistoryRequest = subBuilder;
            break;
          }
          // Field 536. Repeated entries merge into one ClientChatHistoryRequest rather than each
          // replacing the last, as long as nothing else in the oneof is read between them.
          case 4290: {
            global::com.zenmerix.async.ClientChatHistoryRequest subBuilder = new global::com.zenmerix.async.ClientChatHistoryRequest();
            if (requestCase_ == RequestOneofCase.ClientChatHistoryRequest) {
              subBuilder.MergeFrom(ClientChatHistoryRequest);
            }
            input.ReadMessage(subBuilder);
            ClientChatHistoryRequest = subBuilder;
            break;
          }
          // Field 537.
          case 4298: {
            global::com.zenmerix.async.PlayerReplacedRequest subBuilder = new global::com.zenmerix.async.PlayerReplacedRequest();
            if (requestCase_ == RequestOneofCase.PlayerReplacedRequest) {
              subBuilder.MergeFrom(PlayerReplacedRequest);
            }
            input.ReadMessage(subBuilder);
            PlayerReplacedRequest = subBuilder;
            break;
          }
          // Field 538.
          case 4306: {
            global::com.zenmerix.async.LeaveSyncGameRequest subBuilder = new global::com.zenmerix.async.LeaveSyncGameRequest();
            if (requestCase_ == RequestOneofCase.LeaveSyncGameRequest) {
              subBuilder.MergeFrom(LeaveSyncGameRequest);
            }
            input.ReadMessage(subBuilder);
            LeaveSyncGameRequest = subBuilder;
            break;
          }
          // Field 539.
          case 4314: {
            global::com.zenmerix.async.ResumeSyncGameRequest subBuilder = new global::com.zenmerix.async.ResumeSyncGameRequest();
            if (requestCase_ == RequestOneofCase.ResumeSyncGameRequest) {
              subBuilder.MergeFrom(ResumeSyncGameRequest);
            }
            input.ReadMessage(subBuilder);
            ResumeSyncGameRequest = subBuilder;
            break;
          }
          // Field 540 (4322 − 2 = 4320, and 4320 / 8 = 540).
          case 4322: {
            global::com.zenmerix.async.AnswerInvitationRequest subBuilder = new global::com.zenmerix.async.AnswerInvitationRequest();
            if (requestCase_ == RequestOneofCase.AnswerInvitationRequest) {
              subBuilder.MergeFrom(AnswerInvitationRequest);
            }
            input.ReadMessage(subBuilder);
            AnswerInvitationRequest = subBuilder;
            break;
          }
          // Field 541.
          case 4330: {
            global::com.zenmerix.async.InvitationAnsweredRequest subBuilder = new global::com.zenmerix.async.InvitationAnsweredRequest();
            if (requestCase_ == RequestOneofCase.InvitationAnsweredRequest) {
              subBuilder.MergeFrom(InvitationAnsweredRequest);
            }
            input.ReadMessage(subBuilder);
            InvitationAnsweredRequest = subBuilder;
            break;
          }
          // Field 543. Tag 4338 (field 542) has no case.
          case 4346: {
            global::com.zenmerix.async.ClockPausedRequest subBuilder = new global::com.zenmerix.async.ClockPausedRequest();
            if (requestCase_ == RequestOneofCase.ClockPausedRequest) {
              subBuilder.MergeFrom(ClockPausedRequest);
            }
            input.ReadMessage(subBuilder);
            ClockPausedRequest = subBuilder;
            break;
          }
          // Field 545. Tag 4354 (field 544) has no case and is preserved as an unknown field.
          case 4362: {
            global::com.zenmerix.async.ClockResumedRequest subBuilder = new global::com.zenmerix.async.ClockResumedRequest();
            if (requestCase_ == RequestOneofCase.ClockResumedRequest) {
              subBuilder.MergeFrom(ClockResumedRequest);
            }
            input.ReadMessage(subBuilder);
            ClockResumedRequest = subBuilder;
            break;
          }
          // Field 546.
          case 4370: {
            global::com.zenmerix.async.GetClocksRequest subBuilder = new global::com.zenmerix.async.GetClocksRequest();
            if (requestCase_ == RequestOneofCase.GetClocksRequest) {
              subBuilder.MergeFrom(GetClocksRequest);
            }
            input.ReadMessage(subBuilder);
            GetClocksRequest = subBuilder;
            break;
          }
          // Field 547, the last of the numbers in the 540s handled here.
          case 4378: {
            global::com.zenmerix.async.ClocksStatusRequest subBuilder = new global::com.zenmerix.async.ClocksStatusRequest();
            if (requestCase_ == RequestOneofCase.ClocksStatusRequest) {
              subBuilder.MergeFrom(ClocksStatusRequest);
            }
            input.ReadMessage(subBuilder);
            ClocksStatusRequest = subBuilder;
            break;
          }
          // Field 560 (4482 = 560 × 8 + 2). Numbers 548 through 559 have no case.
          case 4482: {
            global::com.zenmerix.async.AsyncIgnoreListRequest subBuilder = new global::com.zenmerix.async.AsyncIgnoreListRequest();
            if (requestCase_ == RequestOneofCase.AsyncIgnoreListRequest) {
              subBuilder.MergeFrom(AsyncIgnoreListRequest);
            }
            input.ReadMessage(subBuilder);
            AsyncIgnoreListRequest = subBuilder;
            break;
          }
          // Field 561.
          case 4490: {
            global::com.zenmerix.async.AsyncIgnoreListContentRequest subBuilder = new global::com.zenmerix.async.AsyncIgnoreListContentRequest();
            if (requestCase_ == RequestOneofCase.AsyncIgnoreListContentRequest) {
              subBuilder.MergeFrom(AsyncIgnoreListContentRequest);
            }
            input.ReadMessage(subBuilder);
            AsyncIgnoreListContentRequest = subBuilder;
            break;
          }
          // Field 562.
          case 4498: {
            global::com.zenmerix.async.AsyncIgnoreManagementRequest subBuilder = new global::com.zenmerix.async.AsyncIgnoreManagementRequest();
            if (requestCase_ == RequestOneofCase.AsyncIgnoreManagementRequest) {
              subBuilder.MergeFrom(AsyncIgnoreManagementRequest);
            }
            input.ReadMessage(subBuilder);
            AsyncIgnoreManagementRequest = subBuilder;
            break;
          }
          // Field 563.
          case 4506: {
            global::com.zenmerix.async.AsyncIgnoreAddedRequest subBuilder = new global::com.zenmerix.async.AsyncIgnoreAddedRequest();
            if (requestCase_ == RequestOneofCase.AsyncIgnoreAddedRequest) {
              subBuilder.MergeFrom(AsyncIgnoreAddedRequest);
            }
            input.ReadMessage(subBuilder);
            AsyncIgnoreAddedRequest = subBuilder;
            break;
          }
          // Field 564.
          case 4514: {
            global::com.zenmerix.async.AsyncIgnoreRemovedRequest subBuilder = new global::com.zenmerix.async.AsyncIgnoreRemovedRequest();
            if (requestCase_ == RequestOneofCase.AsyncIgnoreRemovedRequest) {
              subBuilder.MergeFrom(AsyncIgnoreRemovedRequest);
            }
            input.ReadMessage(subBuilder);
            AsyncIgnoreRemovedRequest = subBuilder;
            break;
          }
          // Field 565. The parsed type is UserDataUpdateRequiredRequest, while the case and
          // property use the name UserUpdateDataRequiredRequest on both sides of the merge.
          case 4522: {
            global::com.zenmerix.async.UserDataUpdateRequiredRequest subBuilder = new global::com.zenmerix.async.UserDataUpdateRequiredRequest();
            if (requestCase_ == RequestOneofCase.UserUpdateDataRequiredRequest) {
              subBuilder.MergeFrom(UserUpdateDataRequiredRequest);
            }
            input.ReadMessage(subBuilder);
            UserUpdateDataRequiredRequest = subBuilder;
            break;
          }
          // Field 566.
          case 4530: {
            global::com.zenmerix.async.UpdateUserDataRequest subBuilder = new global::com.zenmerix.async.UpdateUserDataRequest();
            if (requestCase_ == RequestOneofCase.UpdateUserDataRequest) {
              subBuilder.MergeFrom(UpdateUserDataRequest);
            }
            input.ReadMessage(subBuilder);
            UpdateUserDataRequest = subBuilder;
            break;
          }
          // Field 567 (4538 − 2 = 4536, and 4536 / 8 = 567).
          case 4538: {
            global::com.zenmerix.async.UserDataUpdatedRequest subBuilder = new global::com.zenmerix.async.UserDataUpdatedRequest();
            if (requestCase_ == RequestOneofCase.UserDataUpdatedRequest) {
              subBuilder.MergeFrom(UserDataUpdatedRequest);
            }
            input.ReadMessage(subBuilder);
            UserDataUpdatedRequest = subBuilder;
            break;
          }
          // Field 568.
          case 4546: {
            global::com.zenmerix.async.GameStateUpdatedRequest subBuilder = new global::com.zenmerix.async.GameStateUpdatedRequest();
            if (requestCase_ == RequestOneofCase.GameStateUpdatedRequest) {
              subBuilder.MergeFrom(GameStateUpdatedRequest);
            }
            input.ReadMessage(subBuilder);
            GameStateUpdatedRequest = subBuilder;
            break;
          }
          // Field 569.
          case 4554: {
            global::com.zenmerix.async.GameUserDataUpdatedRequest subBuilder = new global::com.zenmerix.async.GameUserDataUpdatedRequest();
            if (requestCase_ == RequestOneofCase.GameUserDataUpdatedRequest) {
              subBuilder.MergeFrom(GameUserDataUpdatedRequest);
            }
            input.ReadMessage(subBuilder);
            GameUserDataUpdatedRequest = subBuilder;
            break;
          }
          // Field 570.
          case 4562: {
            global::com.zenmerix.async.InterruptActionRequest subBuilder = new global::com.zenmerix.async.InterruptActionRequest();
            if (requestCase_ == RequestOneofCase.InterruptActionRequest) {
              subBuilder.MergeFrom(InterruptActionRequest);
            }
            input.ReadMessage(subBuilder);
            InterruptActionRequest = subBuilder;
            break;
          }
          // Field 571.
          case 4570: {
            global::com.zenmerix.async.ActionInterruptedRequest subBuilder = new global::com.zenmerix.async.ActionInterruptedRequest();
            if (requestCase_ == RequestOneofCase.ActionInterruptedRequest) {
              subBuilder.MergeFrom(ActionInterruptedRequest);
            }
            input.ReadMessage(subBuilder);
            ActionInterruptedRequest = subBuilder;
            break;
          }
          // Field 572.
          case 4578: {
            global::com.zenmerix.async.InterruptionOverRequest subBuilder = new global::com.zenmerix.async.InterruptionOverRequest();
            if (requestCase_ == RequestOneofCase.InterruptionOverRequest) {
              subBuilder.MergeFrom(InterruptionOverRequest);
            }
            input.ReadMessage(subBuilder);
            InterruptionOverRequest = subBuilder;
            break;
          }
          // Field 573, the highest number in the 560–573 run this switch handles.
          case 4586: {
            global::com.zenmerix.async.InterruptActionErrorRequest subBuilder = new global::com.zenmerix.async.InterruptActionErrorRequest();
            if (requestCase_ == RequestOneofCase.InterruptActionErrorRequest) {
              subBuilder.MergeFrom(InterruptActionErrorRequest);
            }
            input.ReadMessage(subBuilder);
            InterruptActionErrorRequest = subBuilder;
            break;
          }
          // Field 600 (4802 = 600 × 8 + 2). Numbers 574 through 599 have no case.
          case 4802: {
            global::com.zenmerix.async.EnterLobbyRequest subBuilder = new global::com.zenmerix.async.EnterLobbyRequest();
            if (requestCase_ == RequestOneofCase.EnterLobbyRequest) {
              subBuilder.MergeFrom(EnterLobbyRequest);
            }
            input.ReadMessage(subBuilder);
            EnterLobbyRequest = subBuilder;
            break;
          }
          // Field 601.
          case 4810: {
            global::com.zenmerix.async.LobbyEnteredRequest subBuilder = new global::com.zenmerix.async.LobbyEnteredRequest();
            if (requestCase_ == RequestOneofCase.LobbyEnteredRequest) {
              subBuilder.MergeFrom(LobbyEnteredRequest);
            }
            input.ReadMessage(subBuilder);
            LobbyEnteredRequest = subBuilder;
            break;
          }
          // Field 602.
          case 4818: {
            global::com.zenmerix.async.ExitLobbyRequest subBuilder = new global::com.zenmerix.async.ExitLobbyRequest();
            if (requestCase_ == RequestOneofCase.ExitLobbyRequest) {
              subBuilder.MergeFrom(ExitLobbyRequest);
            }
            input.ReadMessage(subBuilder);
            ExitLobbyRequest = subBuilder;
            break;
          }
          // Field 603.
          case 4826: {
            global::com.zenmerix.async.LobbyExitedRequest subBuilder = new global::com.zenmerix.async.LobbyExitedRequest();
            if (requestCase_ == RequestOneofCase.LobbyExitedRequest) {
              subBuilder.MergeFrom(LobbyExitedRequest);
            }
            input.ReadMessage(subBuilder);
            LobbyExitedRequest = subBuilder;
            break;
          }
          // Field 604 (4834 − 2 = 4832, and 4832 / 8 = 604).
          case 4834: {
            global::com.zenmerix.async.LobbyPlayerListRequest subBuilder = new global::com.zenmerix.async.LobbyPlayerListRequest();
            if (requestCase_ == RequestOneofCase.LobbyPlayerListRequest) {
              subBuilder.MergeFrom(LobbyPlayerListRequest);
            }
            input.ReadMessage(subBuilder);
            LobbyPlayerListRequest = subBuilder;
            break;
          }
          // Field 605.
          case 4842: {
            global::com.zenmerix.async.AskPlayerInfoRequest subBuilder = new global::com.zenmerix.async.AskPlayerInfoRequest();
            if (requestCase_ == RequestOneofCase.AskPlayerInfoRequest) {
              subBuilder.MergeFrom(AskPlayerInfoRequest);
            }
            input.ReadMessage(subBuilder);
            AskPlayerInfoRequest = subBuilder;
            break;
          }
          // Field 606.
          case 4850: {
            global::com.zenmerix.async.LobbyPlayerInfoRequest subBuilder = new global::com.zenmerix.async.LobbyPlayerInfoRequest();
            if (requestCase_ == RequestOneofCase.LobbyPlayerInfoRequest) {
              subBuilder.MergeFrom(LobbyPlayerInfoRequest);
            }
            input.ReadMessage(subBuilder);
            LobbyPlayerInfoRequest = subBuilder;
            break;
          }
          // Field 607.
          case 4858: {
            global::com.zenmerix.async.LobbyCreateGameRequest subBuilder = new global::com.zenmerix.async.LobbyCreateGameRequest();
            if (requestCase_ == RequestOneofCase.LobbyCreateGameRequest) {
              subBuilder.MergeFrom(LobbyCreateGameRequest);
            }
            input.ReadMessage(subBuilder);
            LobbyCreateGameRequest = subBuilder;
            break;
          }
          // Field 608.
          case 4866: {
            global::com.zenmerix.async.LobbyGameCreatedRequest subBuilder = new global::com.zenmerix.async.LobbyGameCreatedRequest();
            if (requestCase_ == RequestOneofCase.LobbyGameCreatedRequest) {
              subBuilder.MergeFrom(LobbyGameCreatedRequest);
            }
            input.ReadMessage(subBuilder);
            LobbyGameCreatedRequest = subBuilder;
            break;
          }
          // Field 609.
          case 4874: {
            global::com.zenmerix.async.LobbyGameListRequest subBuilder = new global::com.zenmerix.async.LobbyGameListRequest();
            if (requestCase_ == RequestOneofCase.LobbyGameListRequest) {
              subBuilder.MergeFrom(LobbyGameListRequest);
            }
            input.ReadMessage(subBuilder);
            LobbyGameListRequest = subBuilder;
            break;
          }
          // Field 610.
          case 4882: {
            global::com.zenmerix.async.LobbyJoinGameRequest subBuilder = new global::com.zenmerix.async.LobbyJoinGameRequest();
            if (requestCase_ == RequestOneofCase.LobbyJoinGameRequest) {
              subBuilder.MergeFrom(LobbyJoinGameRequest);
            }
            input.ReadMessage(subBuilder);
            LobbyJoinGameRequest = subBuilder;
            break;
          }
          // Field 611.
          case 4890: {
            global::com.zenmerix.async.LobbyNewPlayerRequest subBuilder = new global::com.zenmerix.async.LobbyNewPlayerRequest();
            if (requestCase_ == RequestOneofCase.LobbyNewPlayerRequest) {
              subBuilder.MergeFrom(LobbyNewPlayerRequest);
            }
            input.ReadMessage(subBuilder);
            LobbyNewPlayerRequest = subBuilder;
            break;
          }
          // Field 612. An empty payload still makes LobbyJoinDeniedRequest the active member,
          // holding a default instance.
          case 4898: {
            global::com.zenmerix.async.LobbyJoinDeniedRequest subBuilder = new global::com.zenmerix.async.LobbyJoinDeniedRequest();
            if (requestCase_ == RequestOneofCase.LobbyJoinDeniedRequest) {
              subBuilder.MergeFrom(LobbyJoinDeniedRequest);
            }
            input.ReadMessage(subBuilder);
            LobbyJoinDeniedRequest = subBuilder;
            break;
          }
          // Field 613.
          case 4906: {
            global::com.zenmerix.async.LobbyLeaveGameRequest subBuilder = new global::com.zenmerix.async.LobbyLeaveGameRequest();
            if (requestCase_ == RequestOneofCase.LobbyLeaveGameRequest) {
              subBuilder.MergeFrom(LobbyLeaveGameRequest);
            }
            input.ReadMessage(subBuilder);
            LobbyLeaveGameRequest = subBuilder;
            break;
          }
          // Field 614.
          case 4914: {
            global::com.zenmerix.async.LobbyPlayerLeftGameRequest subBuilder = new global::com.zenmerix.async.LobbyPlayerLeftGameRequest();
            if (requestCase_ == RequestOneofCase.LobbyPlayerLeftGameRequest) {
              subBuilder.MergeFrom(LobbyPlayerLeftGameRequest);
            }
            input.ReadMessage(subBuilder);
            LobbyPlayerLeftGameRequest = subBuilder;
            break;
          }
          // Field 615.
          case 4922: {
            global::com.zenmerix.async.LobbyStartGameRequest subBuilder = new global::com.zenmerix.async.LobbyStartGameRequest();
            if (requestCase_ == RequestOneofCase.LobbyStartGameRequest) {
              subBuilder.MergeFrom(LobbyStartGameRequest);
            }
            input.ReadMessage(subBuilder);
            LobbyStartGameRequest = subBuilder;
            break;
          }
          // Field 616 (4930 = 616 × 8 + 2).
          case 4930: {
            global::com.zenmerix.async.LobbyStartGameDeniedRequest subBuilder = new global::com.zenmerix.async.LobbyStartGameDeniedRequest();
            if (requestCase_ == RequestOneofCase.LobbyStartGameDeniedRequest) {
              subBuilder.MergeFrom(LobbyStartGameDeniedRequest);
            }
            input.ReadMessage(subBuilder);
            LobbyStartGameDeniedRequest = subBuilder;
            break;
          }
          // Field 620. Tags 4938, 4946 and 4954, for fields 617 to 619, have no case.
          case 4962: {
            global::com.zenmerix.async.SubscribeToObservableGameListRequest subBuilder = new global::com.zenmerix.async.SubscribeToObservableGameListRequest();
            if (requestCase_ == RequestOneofCase.SubscribeToObservableGameListRequest) {
              subBuilder.MergeFrom(SubscribeToObservableGameListRequest);
            }
            input.ReadMessage(subBuilder);
            SubscribeToObservableGameListRequest = subBuilder;
            break;
          }
          // Field 621.
          case 4970: {
            global::com.zenmerix.async.SubscribedToObservableGameListRequest subBuilder = new global::com.zenmerix.async.SubscribedToObservableGameListRequest();
            if (requestCase_ == RequestOneofCase.SubscribedToObservableGameListRequest) {
              subBuilder.MergeFrom(SubscribedToObservableGameListRequest);
            }
            input.ReadMessage(subBuilder);
            SubscribedToObservableGameListRequest = subBuilder;
            break;
          }
          // Field 622.
          case 4978: {
            global::com.zenmerix.async.ObservableGameListRequest subBuilder = new global::com.zenmerix.async.ObservableGameListRequest();
            if (requestCase_ == RequestOneofCase.ObservableGameListRequest) {
              subBuilder.MergeFrom(ObservableGameListRequest);
            }
            input.ReadMessage(subBuilder);
            ObservableGameListRequest = subBuilder;
            break;
          }
          // Field 630 (5042 − 2 = 5040, and 5040 / 8 = 630). Numbers 623 through 629 have no case.
          case 5042: {
            global::com.zenmerix.async.AskAnyPlayerInfoRequest subBuilder = new global::com.zenmerix.async.AskAnyPlayerInfoRequest();
            if (requestCase_ == RequestOneofCase.AskAnyPlayerInfoRequest) {
              subBuilder.MergeFrom(AskAnyPlayerInfoRequest);
            }
            input.ReadMessage(subBuilder);
            AskAnyPlayerInfoRequest = subBuilder;
            break;
          }
          // Field 631.
          case 5050: {
            global::com.zenmerix.async.PlayerInfoRequest subBuilder = new global::com.zenmerix.async.PlayerInfoRequest();
            if (requestCase_ == RequestOneofCase.PlayerInfoRequest) {
              subBuilder.MergeFrom(PlayerInfoRequest);
            }
            input.ReadMessage(subBuilder);
            PlayerInfoRequest = subBuilder;
            break;
          }
          // Field 650. Numbers 632 through 649 have no case.
          case 5202: {
            global::com.zenmerix.async.StartObserveGameRequest subBuilder = new global::com.zenmerix.async.StartObserveGameRequest();
            if (requestCase_ == RequestOneofCase.StartObserveGameRequest) {
              subBuilder.MergeFrom(StartObserveGameRequest);
            }
            input.ReadMessage(subBuilder);
            StartObserveGameRequest = subBuilder;
            break;
          }
          // Field 651.
          case 5210: {
            global::com.zenmerix.async.StopObserveGameRequest subBuilder = new global::com.zenmerix.async.StopObserveGameRequest();
            if (requestCase_ == RequestOneofCase.StopObserveGameRequest) {
              subBuilder.MergeFrom(StopObserveGameRequest);
            }
            input.ReadMessage(subBuilder);
            StopObserveGameRequest = subBuilder;
            break;
          }
          // Field 652 (5218 = 652 × 8 + 2).
          case 5218: {
            global::com.zenmerix.async.GameObservedRequest subBuilder = new global::com.zenmerix.async.GameObservedRequest();
            if (requestCase_ == RequestOneofCase.GameObservedRequest) {
              subBuilder.MergeFrom(GameObservedRequest);
            }
            input.ReadMessage(subBuilder);
            GameObservedRequest = subBuilder;
            break;
          }
          // 6218 >> 3 = 777. Unlike every other case, this type comes from the com.zenmerix.mm
          // namespace and not com.zenmerix.async.
          case 6218: {
            global::com.zenmerix.mm.PingRequest subBuilder = new global::com.zenmerix.mm.PingRequest();
            // The same carry-over rule as the other members: a second ping entry combines with the
            // first only while PingRequest is still the active member.
            if (requestCase_ == RequestOneofCase.PingRequest) {
              subBuilder.MergeFrom(PingRequest);
            }
            input.ReadMessage(subBuilder);
            // Set only after the nested read succeeds, like every other member.
            PingRequest = subBuilder;
            break;
          }
        }
      }
    }
  }
#endregion
}

#endregion Designer generated code
