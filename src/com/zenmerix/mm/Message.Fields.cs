/*
 * Defines the envelope message that pairs a request number with at most one of many nested
 * payloads, held as a protobuf oneof. Every payload property reads and writes the same two fields,
 * request_ and requestCase_. Assigning any payload therefore replaces whichever one was set
 * before, and a getter returns null unless its case is the active one. The copy constructor,
 * Equals and MergeFrom each branch on that case. Adding a payload means adding a property, an enum
 * case with the same number, and a branch in each of those three methods.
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
    /// One shared parser. Its factory returns an empty Message, so parsing always starts from case
    /// None and RequestNumber 0.
    /// </summary>
    private static readonly pb::MessageParser<Message> _parser = new pb::MessageParser<Message>(() => new Message());
    /// <summary>
    /// Stays null until a field outside this schema is recorded. The copy constructor and MergeFrom
    /// pass it to UnknownFieldSet.Clone and UnknownFieldSet.MergeFrom rather than changing it
    /// themselves.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Message> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 picks the first message type in the MmReflection file descriptor. The lookup runs
      // on every access and depends on that list keeping its order.
      get { return global::com.zenmerix.mm.MmReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Message() {
    }

    /// <summary>
    /// Makes a deep copy. The request number is copied by value, and the active payload, if there
    /// is one, is cloned so the new Message shares no nested object with the source. Because the
    /// payload is assigned through its public setter, requestCase_ is set by that assignment rather
    /// than copied directly.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Message(Message other) : this() {
      requestNumber_ = other.requestNumber_;
      // Branches on the source's active case. When the source holds None, no branch matches and
      // the copy keeps the constructor's empty state. The setters only record a case together with
      // a non-null value, so in each branch the source getter is non-null and Clone is never
      // called on null.
      switch (other.RequestCase) {
        case RequestOneofCase.AsyncAuthRequest:
          // Cloning, rather than assigning other.AsyncAuthRequest directly, keeps edits to the
          // copy's payload from showing up in the source, and the other way round.
          AsyncAuthRequest = other.AsyncAuthRequest.Clone();
          break;
        case RequestOneofCase.AsyncDisconnectRequest:
          AsyncDisconnectRequest = other.AsyncDisconnectRequest.Clone();
          break;
        case RequestOneofCase.GameCreatedRequest:
          GameCreatedRequest = other.GameCreatedRequest.Clone();
          break;
        case RequestOneofCase.EngageGameWithFriendsRequest:
          EngageGameWithFriendsRequest = other.EngageGameWithFriendsRequest.Clone();
          break;
        case RequestOneofCase.AsyncConnectedRequest:
          AsyncConnectedRequest = other.AsyncConnectedRequest.Clone();
          break;
        case RequestOneofCase.AsyncConnectionErrorRequest:
          AsyncConnectionErrorRequest = other.AsyncConnectionErrorRequest.Clone();
          break;
        case RequestOneofCase.AskServerStatisticsRequest:
          AskServerStatisticsRequest = other.AskServerStatisticsRequest.Clone();
          break;
        case RequestOneofCase.ServerStatisticsRequest:
          ServerStatisticsRequest = other.ServerStatisticsRequest.Clone();
          break;
        case RequestOneofCase.AsyncUnlinkDeviceRequest:
          AsyncUnlinkDeviceRequest = other.AsyncUnlinkDeviceRequest.Clone();
          break;
        case RequestOneofCase.AsyncDeviceUnlinkedRequest:
          AsyncDeviceUnlinkedRequest = other.AsyncDeviceUnlinkedRequest.Clone();
          break;
        case RequestOneofCase.ActionRequiredRequest:
          ActionRequiredRequest = other.ActionRequiredRequest.Clone();
          break;
        case RequestOneofCase.CommitActionRequest:
          CommitActionRequest = other.CommitActionRequest.Clone();
          break;
        case RequestOneofCase.MulticastDataRequest:
          MulticastDataRequest = other.MulticastDataRequest.Clone();
          break;
        case RequestOneofCase.ClientDataRequest:
          ClientDataRequest = other.ClientDataRequest.Clone();
          break;
        case RequestOneofCase.PlayerTimeoutRequest:
          PlayerTimeoutRequest = other.PlayerTimeoutRequest.Clone();
          break;
        case RequestOneofCase.ErrorRequest:
          ErrorRequest = other.ErrorRequest.Clone();
          break;
        case RequestOneofCase.PlayerPresenceUpdateRequest:
          PlayerPresenceUpdateRequest = other.PlayerPresenceUpdateRequest.Clone();
          break;
        case RequestOneofCase.GameOverRequest:
          GameOverRequest = other.GameOverRequest.Clone();
          break;
        case RequestOneofCase.GameOutcomeRequest:
          GameOutcomeRequest = other.GameOutcomeRequest.Clone();
          break;
        case RequestOneofCase.PlayerIdleProgressRequest:
          PlayerIdleProgressRequest = other.PlayerIdleProgressRequest.Clone();
          break;
        case RequestOneofCase.WhatsNewPussycatRequest:
          // WhatsNewPussycatRequest.Clone runs that type's copy constructor, which copies GameId
          // and SummaryDataOnly and clones its unknown fields.
          WhatsNewPussycatRequest = other.WhatsNewPussycatRequest.Clone();
          break;
        case RequestOneofCase.GameStatusReportRequest:
          GameStatusReportRequest = other.GameStatusReportRequest.Clone();
          break;
        case RequestOneofCase.GameForfeitRequest:
          GameForfeitRequest = other.GameForfeitRequest.Clone();
          break;
        case RequestOneofCase.GameForfeitedRequest:
          GameForfeitedRequest = other.GameForfeitedRequest.Clone();
          break;
        case RequestOneofCase.AsyncBuddyListRequest:
          AsyncBuddyListRequest = other.AsyncBuddyListRequest.Clone();
          break;
        case RequestOneofCase.AsyncBuddyListContentRequest:
          AsyncBuddyListContentRequest = other.AsyncBuddyListContentRequest.Clone();
          break;
        case RequestOneofCase.AsyncBuddyPresencePartialUpdateRequest:
          AsyncBuddyPresencePartialUpdateRequest = other.AsyncBuddyPresencePartialUpdateRequest.Clone();
          break;
        case RequestOneofCase.AsyncBuddyManagementRequest:
          AsyncBuddyManagementRequest = other.AsyncBuddyManagementRequest.Clone();
          break;
        case RequestOneofCase.AsyncBuddyAddedRequest:
          AsyncBuddyAddedRequest = other.AsyncBuddyAddedRequest.Clone();
          break;
        case RequestOneofCase.AsyncBuddyRemovedRequest:
          AsyncBuddyRemovedRequest = other.AsyncBuddyRemovedRequest.Clone();
          break;
        case RequestOneofCase.GameOutcomeConfirmationRequest:
          GameOutcomeConfirmationRequest = other.GameOutcomeConfirmationRequest.Clone();
          break;
        case RequestOneofCase.ActionCommitedRequest:
          ActionCommitedRequest = other.ActionCommitedRequest.Clone();
          break;
        case RequestOneofCase.MulticastChatRequest:
          MulticastChatRequest = other.MulticastChatRequest.Clone();
          break;
        case RequestOneofCase.ClientChatRequest:
          ClientChatRequest = other.ClientChatRequest.Clone();
          break;
        case RequestOneofCase.ClientChatBlockedRequest:
          ClientChatBlockedRequest = other.ClientChatBlockedRequest.Clone();
          break;
        case RequestOneofCase.RegisterPresenceRequest:
          RegisterPresenceRequest = other.RegisterPresenceRequest.Clone();
          break;
        case RequestOneofCase.UnregisterPresenceRequest:
          UnregisterPresenceRequest = other.UnregisterPresenceRequest.Clone();
          break;
        case RequestOneofCase.GameAbortedRequest:
          GameAbortedRequest = other.GameAbortedRequest.Clone();
          break;
        case RequestOneofCase.GameAbortedConfirmationRequest:
          GameAbortedConfirmationRequest = other.GameAbortedConfirmationRequest.Clone();
          break;
        case RequestOneofCase.SubscribePresenceRequest:
          // The member named SubscribePresenceRequest is typed SubscribePresenceServiceRequest.
          // This Clone therefore yields that type, while the setter records case
          // SubscribePresenceRequest.
          SubscribePresenceRequest = other.SubscribePresenceRequest.Clone();
          break;
        case RequestOneofCase.UnsubscribePresenceRequest:
          UnsubscribePresenceRequest = other.UnsubscribePresenceRequest.Clone();
          break;
        case RequestOneofCase.SwitchedToGameRequest:
          SwitchedToGameRequest = other.SwitchedToGameRequest.Clone();
          break;
        case RequestOneofCase.GetChatHistoryRequest:
          GetChatHistoryRequest = other.GetChatHistoryRequest.Clone();
          break;
        case RequestOneofCase.ClientChatHistoryRequest:
          ClientChatHistoryRequest = other.ClientChatHistoryRequest.Clone();
          break;
        case RequestOneofCase.PlayerReplacedRequest:
          PlayerReplacedRequest = other.PlayerReplacedRequest.Clone();
          break;
        case RequestOneofCase.LeaveSyncGameRequest:
          LeaveSyncGameRequest = other.LeaveSyncGameRequest.Clone();
          break;
        case RequestOneofCase.ResumeSyncGameRequest:
          ResumeSyncGameRequest = other.ResumeSyncGameRequest.Clone();
          break;
        case RequestOneofCase.AnswerInvitationRequest:
          AnswerInvitationRequest = other.AnswerInvitationRequest.Clone();
          break;
        case RequestOneofCase.InvitationAnsweredRequest:
          InvitationAnsweredRequest = other.InvitationAnsweredRequest.Clone();
          break;
        case RequestOneofCase.ClockPausedRequest:
          ClockPausedRequest = other.ClockPausedRequest.Clone();
          break;
        case RequestOneofCase.ClockResumedRequest:
          ClockResumedRequest = other.ClockResumedRequest.Clone();
          break;
        case RequestOneofCase.GetClocksRequest:
          GetClocksRequest = other.GetClocksRequest.Clone();
          break;
        case RequestOneofCase.ClocksStatusRequest:
          ClocksStatusRequest = other.ClocksStatusRequest.Clone();
          break;
        case RequestOneofCase.AsyncIgnoreListRequest:
          AsyncIgnoreListRequest = other.AsyncIgnoreListRequest.Clone();
          break;
        case RequestOneofCase.AsyncIgnoreListContentRequest:
          AsyncIgnoreListContentRequest = other.AsyncIgnoreListContentRequest.Clone();
          break;
        case RequestOneofCase.AsyncIgnoreManagementRequest:
          AsyncIgnoreManagementRequest = other.AsyncIgnoreManagementRequest.Clone();
          break;
        case RequestOneofCase.AsyncIgnoreAddedRequest:
          AsyncIgnoreAddedRequest = other.AsyncIgnoreAddedRequest.Clone();
          break;
        case RequestOneofCase.AsyncIgnoreRemovedRequest:
          AsyncIgnoreRemovedRequest = other.AsyncIgnoreRemovedRequest.Clone();
          break;
        case RequestOneofCase.UserUpdateDataRequiredRequest:
          UserUpdateDataRequiredRequest = other.UserUpdateDataRequiredRequest.Clone();
          break;
        case RequestOneofCase.UpdateUserDataRequest:
          UpdateUserDataRequest = other.UpdateUserDataRequest.Clone();
          break;
        case RequestOneofCase.UserDataUpdatedRequest:
          // UserDataUpdatedRequest.Clone copies GameId, UserData and PlayerId and clones its own
          // unknown fields, so the copied payload starts equal to the source's.
          UserDataUpdatedRequest = other.UserDataUpdatedRequest.Clone();
          break;
        case RequestOneofCase.GameStateUpdatedRequest:
          GameStateUpdatedRequest = other.GameStateUpdatedRequest.Clone();
          break;
        case RequestOneofCase.GameUserDataUpdatedRequest:
          GameUserDataUpdatedRequest = other.GameUserDataUpdatedRequest.Clone();
          break;
        case RequestOneofCase.InterruptActionRequest:
          InterruptActionRequest = other.InterruptActionRequest.Clone();
          break;
        case RequestOneofCase.ActionInterruptedRequest:
          ActionInterruptedRequest = other.ActionInterruptedRequest.Clone();
          break;
        case RequestOneofCase.InterruptionOverRequest:
          InterruptionOverRequest = other.InterruptionOverRequest.Clone();
          break;
        case RequestOneofCase.InterruptActionErrorRequest:
          InterruptActionErrorRequest = other.InterruptActionErrorRequest.Clone();
          break;
        case RequestOneofCase.EnterLobbyRequest:
          EnterLobbyRequest = other.EnterLobbyRequest.Clone();
          break;
        case RequestOneofCase.LobbyEnteredRequest:
          LobbyEnteredRequest = other.LobbyEnteredRequest.Clone();
          break;
        case RequestOneofCase.ExitLobbyRequest:
          ExitLobbyRequest = other.ExitLobbyRequest.Clone();
          break;
        case RequestOneofCase.LobbyExitedRequest:
          LobbyExitedRequest = other.LobbyExitedRequest.Clone();
          break;
        case RequestOneofCase.LobbyPlayerListRequest:
          LobbyPlayerListRequest = other.LobbyPlayerListRequest.Clone();
          break;
        case RequestOneofCase.AskPlayerInfoRequest:
          AskPlayerInfoRequest = other.AskPlayerInfoRequest.Clone();
          break;
        case RequestOneofCase.LobbyPlayerInfoRequest:
          LobbyPlayerInfoRequest = other.LobbyPlayerInfoRequest.Clone();
          break;
        case RequestOneofCase.LobbyCreateGameRequest:
          LobbyCreateGameRequest = other.LobbyCreateGameRequest.Clone();
          break;
        case RequestOneofCase.LobbyGameCreatedRequest:
          LobbyGameCreatedRequest = other.LobbyGameCreatedRequest.Clone();
          break;
        case RequestOneofCase.LobbyGameListRequest:
          LobbyGameListRequest = other.LobbyGameListRequest.Clone();
          break;
        case RequestOneofCase.LobbyJoinGameRequest:
          LobbyJoinGameRequest = other.LobbyJoinGameRequest.Clone();
          break;
        case RequestOneofCase.LobbyNewPlayerRequest:
          LobbyNewPlayerRequest = other.LobbyNewPlayerRequest.Clone();
          break;
        case RequestOneofCase.LobbyJoinDeniedRequest:
          LobbyJoinDeniedRequest = other.LobbyJoinDeniedRequest.Clone();
          break;
        case RequestOneofCase.LobbyLeaveGameRequest:
          LobbyLeaveGameRequest = other.LobbyLeaveGameRequest.Clone();
          break;
        case RequestOneofCase.LobbyPlayerLeftGameRequest:
          LobbyPlayerLeftGameRequest = other.LobbyPlayerLeftGameRequest.Clone();
          break;
        case RequestOneofCase.LobbyStartGameRequest:
          LobbyStartGameRequest = other.LobbyStartGameRequest.Clone();
          break;
        case RequestOneofCase.LobbyStartGameDeniedRequest:
          LobbyStartGameDeniedRequest = other.LobbyStartGameDeniedRequest.Clone();
          break;
        case RequestOneofCase.SubscribeToObservableGameListRequest:
          SubscribeToObservableGameListRequest = other.SubscribeToObservableGameListRequest.Clone();
          break;
        case RequestOneofCase.SubscribedToObservableGameListRequest:
          SubscribedToObservableGameListRequest = other.SubscribedToObservableGameListRequest.Clone();
          break;
        case RequestOneofCase.ObservableGameListRequest:
          ObservableGameListRequest = other.ObservableGameListRequest.Clone();
          break;
        case RequestOneofCase.AskAnyPlayerInfoRequest:
          AskAnyPlayerInfoRequest = other.AskAnyPlayerInfoRequest.Clone();
          break;
        case RequestOneofCase.PlayerInfoRequest:
          PlayerInfoRequest = other.PlayerInfoRequest.Clone();
          break;
        case RequestOneofCase.StartObserveGameRequest:
          StartObserveGameRequest = other.StartObserveGameRequest.Clone();
          break;
        case RequestOneofCase.StopObserveGameRequest:
          StopObserveGameRequest = other.StopObserveGameRequest.Clone();
          break;
        case RequestOneofCase.GameObservedRequest:
          GameObservedRequest = other.GameObservedRequest.Clone();
          break;
        case RequestOneofCase.PingRequest:
          // The last branch. PingRequest comes from the same namespace as Message rather than the
          // async one, but it is copied the same way.
          PingRequest = other.PingRequest.Clone();
          break;
      }

      // Unknown fields are cloned after the payload. They are stored apart from the payload, so
      // the order does not change the result, and the clone keeps the copy from sharing the
      // source's set.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Message Clone() {
      // Runs the copy constructor, so it has the same deep-copy behaviour. A Message with no
      // payload clones to one that also reports None.
      return new Message(this);
    }

    /// <summary>Field number for the "request_number" field.</summary>
    public const int RequestNumberFieldNumber = 1;
    /// <summary>
    /// A plain 32-bit value with default 0, sent under the one-byte key 8 (field 1, varint).
    /// MergeFrom treats 0 as unset, so a merge never copies 0 over a non-zero number.
    /// </summary>
    private int requestNumber_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RequestNumber {
      get { return requestNumber_; }
      set {
        requestNumber_ = value;
      }
    }

    /// <summary>Field number for the "async_auth_request" field.</summary>
    public const int AsyncAuthRequestFieldNumber = 400;
    /// <summary>
    /// First oneof member. The getter returns the stored object only when requestCase_ names this
    /// member; otherwise it returns null, so reading an inactive member is never an error. The
    /// setter always overwrites request_. A non-null value makes this the active case, while null
    /// sets None, which clears the oneof even if another member was active. For example, after
    /// setting AsyncAuthRequest, assigning AsyncDisconnectRequest = null leaves RequestCase None
    /// and both getters null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncAuthRequest AsyncAuthRequest {
      // The cast cannot fail when the case matches, because only this property's setter stores a
      // value together with this case.
      get { return requestCase_ == RequestOneofCase.AsyncAuthRequest ? (global::com.zenmerix.async.AsyncAuthRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncAuthRequest;
      }
    }

    /// <summary>Field number for the "async_disconnect_request" field.</summary>
    public const int AsyncDisconnectRequestFieldNumber = 401;
    /// <summary>
    /// On the wire this member is field 401 with the length-delimited wire type 2. Its key is 401 ×
    /// 8 + 2 = 3210, a two-byte varint 0x8A 0x19. Field 400 above gives 3202, or 0x82 0x19.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncDisconnectRequest AsyncDisconnectRequest {
      get { return requestCase_ == RequestOneofCase.AsyncDisconnectRequest ? (global::com.zenmerix.async.AsyncDisconnectRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncDisconnectRequest;
      }
    }

    /// <summary>Field number for the "game_created_request" field.</summary>
    public const int GameCreatedRequestFieldNumber = 404;
    /// <summary>
    /// Field numbers 402 and 403 have no member, so the numbers jump to 404. The enum case still
    /// has to equal 404, because RequestCase values are the field numbers themselves.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameCreatedRequest GameCreatedRequest {
      get { return requestCase_ == RequestOneofCase.GameCreatedRequest ? (global::com.zenmerix.async.GameCreatedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.GameCreatedRequest;
      }
    }

    /// <summary>Field number for the "engage_game_with_friends_request" field.</summary>
    public const int EngageGameWithFriendsRequestFieldNumber = 405;
    /// <summary>
    /// Key for field 405: 405 × 8 + 2 = 3242, written as 0xAA 0x19. The low seven bits (42) carry
    /// the continuation bit, and 25 follows.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.EngageGameWithFriendsRequest EngageGameWithFriendsRequest {
      get { return requestCase_ == RequestOneofCase.EngageGameWithFriendsRequest ? (global::com.zenmerix.async.EngageGameWithFriendsRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.EngageGameWithFriendsRequest;
      }
    }

    /// <summary>Field number for the "async_connected_request" field.</summary>
    public const int AsyncConnectedRequestFieldNumber = 406;
    /// <summary>
    /// Example: with AsyncAuthRequest active, assigning a non-null AsyncConnectedRequest overwrites
    /// request_. RequestCase becomes AsyncConnectedRequest and AsyncAuthRequest now reads null, so
    /// the earlier payload can no longer be reached from this Message.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncConnectedRequest AsyncConnectedRequest {
      get { return requestCase_ == RequestOneofCase.AsyncConnectedRequest ? (global::com.zenmerix.async.AsyncConnectedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncConnectedRequest;
      }
    }

    /// <summary>Field number for the "async_connection_error_request" field.</summary>
    public const int AsyncConnectionErrorRequestFieldNumber = 407;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncConnectionErrorRequest AsyncConnectionErrorRequest {
      get { return requestCase_ == RequestOneofCase.AsyncConnectionErrorRequest ? (global::com.zenmerix.async.AsyncConnectionErrorRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncConnectionErrorRequest;
      }
    }

    /// <summary>Field number for the "ask_server_statistics_request" field.</summary>
    public const int AskServerStatisticsRequestFieldNumber = 408;
    /// <summary>
    /// Key for field 408: 408 × 8 + 2 = 3266, written as 0xC2 0x19. ServerStatisticsRequest at 409
    /// uses the same slot, so one Message never carries both.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AskServerStatisticsRequest AskServerStatisticsRequest {
      get { return requestCase_ == RequestOneofCase.AskServerStatisticsRequest ? (global::com.zenmerix.async.AskServerStatisticsRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AskServerStatisticsRequest;
      }
    }

    /// <summary>Field number for the "server_statistics_request" field.</summary>
    public const int ServerStatisticsRequestFieldNumber = 409;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ServerStatisticsRequest ServerStatisticsRequest {
      get { return requestCase_ == RequestOneofCase.ServerStatisticsRequest ? (global::com.zenmerix.async.ServerStatisticsRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.ServerStatisticsRequest;
      }
    }

    /// <summary>Field number for the "async_unlink_device_request" field.</summary>
    public const int AsyncUnlinkDeviceRequestFieldNumber = 412;
    /// <summary>
    /// Numbers 410 and 411 are skipped between ServerStatisticsRequest and this member. Its key is
    /// 412 × 8 + 2 = 3298.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncUnlinkDeviceRequest AsyncUnlinkDeviceRequest {
      get { return requestCase_ == RequestOneofCase.AsyncUnlinkDeviceRequest ? (global::com.zenmerix.async.AsyncUnlinkDeviceRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncUnlinkDeviceRequest;
      }
    }

    /// <summary>Field number for the "async_device_unlinked_request" field.</summary>
    public const int AsyncDeviceUnlinkedRequestFieldNumber = 413;
    /// <summary>
    /// Key for field 413: 413 × 8 + 2 = 3306, written as 0xEA 0x19.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncDeviceUnlinkedRequest AsyncDeviceUnlinkedRequest {
      get { return requestCase_ == RequestOneofCase.AsyncDeviceUnlinkedRequest ? (global::com.zenmerix.async.AsyncDeviceUnlinkedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncDeviceUnlinkedRequest;
      }
    }

    /// <summary>Field number for the "action_required_request" field.</summary>
    public const int ActionRequiredRequestFieldNumber = 500;
    /// <summary>
    /// Field numbers jump from 413 to 500 here. The key is 500 × 8 + 2 = 4002, written as 0xA2
    /// 0x1F. It still fits in two varint bytes, since any key below 16384 does.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ActionRequiredRequest ActionRequiredRequest {
      get { return requestCase_ == RequestOneofCase.ActionRequiredRequest ? (global::com.zenmerix.async.ActionRequiredRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.ActionRequiredRequest;
      }
    }

    /// <summary>Field number for the "commit_action_request" field.</summary>
    public const int CommitActionRequestFieldNumber = 501;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.CommitActionRequest CommitActionRequest {
      get { return requestCase_ == RequestOneofCase.CommitActionRequest ? (global::com.zenmerix.async.CommitActionRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.CommitActionRequest;
      }
    }

    /// <summary>Field number for the "multicast_data_request" field.</summary>
    public const int MulticastDataRequestFieldNumber = 502;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.MulticastDataRequest MulticastDataRequest {
      get { return requestCase_ == RequestOneofCase.MulticastDataRequest ? (global::com.zenmerix.async.MulticastDataRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.MulticastDataRequest;
      }
    }

    /// <summary>Field number for the "client_data_request" field.</summary>
    public const int ClientDataRequestFieldNumber = 503;
    /// <summary>
    /// The setter stores the caller's ClientDataRequest instance itself, not a copy. Later changes
    /// to that object are visible through this Message and count in its Equals. Use Clone first if
    /// the two must change independently.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ClientDataRequest ClientDataRequest {
      get { return requestCase_ == RequestOneofCase.ClientDataRequest ? (global::com.zenmerix.async.ClientDataRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.ClientDataRequest;
      }
    }

    /// <summary>Field number for the "player_timeout_request" field.</summary>
    public const int PlayerTimeoutRequestFieldNumber = 504;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.PlayerTimeoutRequest PlayerTimeoutRequest {
      get { return requestCase_ == RequestOneofCase.PlayerTimeoutRequest ? (global::com.zenmerix.async.PlayerTimeoutRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.PlayerTimeoutRequest;
      }
    }

    /// <summary>Field number for the "error_request" field.</summary>
    public const int ErrorRequestFieldNumber = 505;
    /// <summary>
    /// On a Message whose active case is something else, this getter returns null rather than
    /// throwing. Callers either test for null or switch on RequestCase before using the value.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ErrorRequest ErrorRequest {
      get { return requestCase_ == RequestOneofCase.ErrorRequest ? (global::com.zenmerix.async.ErrorRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.ErrorRequest;
      }
    }

    /// <summary>Field number for the "player_presence_update_request" field.</summary>
    public const int PlayerPresenceUpdateRequestFieldNumber = 506;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.PlayerPresenceUpdateRequest PlayerPresenceUpdateRequest {
      get { return requestCase_ == RequestOneofCase.PlayerPresenceUpdateRequest ? (global::com.zenmerix.async.PlayerPresenceUpdateRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.PlayerPresenceUpdateRequest;
      }
    }

    /// <summary>Field number for the "game_over_request" field.</summary>
    public const int GameOverRequestFieldNumber = 507;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameOverRequest GameOverRequest {
      get { return requestCase_ == RequestOneofCase.GameOverRequest ? (global::com.zenmerix.async.GameOverRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.GameOverRequest;
      }
    }

    /// <summary>Field number for the "game_outcome_request" field.</summary>
    public const int GameOutcomeRequestFieldNumber = 508;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameOutcomeRequest GameOutcomeRequest {
      get { return requestCase_ == RequestOneofCase.GameOutcomeRequest ? (global::com.zenmerix.async.GameOutcomeRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.GameOutcomeRequest;
      }
    }

    /// <summary>Field number for the "player_idle_progress_request" field.</summary>
    public const int PlayerIdleProgressRequestFieldNumber = 509;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.PlayerIdleProgressRequest PlayerIdleProgressRequest {
      get { return requestCase_ == RequestOneofCase.PlayerIdleProgressRequest ? (global::com.zenmerix.async.PlayerIdleProgressRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.PlayerIdleProgressRequest;
      }
    }

    /// <summary>Field number for the "whats_new_pussycat_request" field.</summary>
    public const int WhatsNewPussycatRequestFieldNumber = 511;
    /// <summary>
    /// Holds the WhatsNewPussycatRequest type with GameId and SummaryDataOnly. Field 510 has no
    /// member, and the key for 511 is 511 × 8 + 2 = 4090, written as 0xFA 0x1F.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.WhatsNewPussycatRequest WhatsNewPussycatRequest {
      get { return requestCase_ == RequestOneofCase.WhatsNewPussycatRequest ? (global::com.zenmerix.async.WhatsNewPussycatRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.WhatsNewPussycatRequest;
      }
    }

    /// <summary>Field number for the "game_status_report_request" field.</summary>
    public const int GameStatusReportRequestFieldNumber = 512;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameStatusReportRequest GameStatusReportRequest {
      get { return requestCase_ == RequestOneofCase.GameStatusReportRequest ? (global::com.zenmerix.async.GameStatusReportRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.GameStatusReportRequest;
      }
    }

    /// <summary>Field number for the "game_forfeit_request" field.</summary>
    public const int GameForfeitRequestFieldNumber = 513;
    /// <summary>
    /// GameForfeitRequest (513) and GameForfeitedRequest (514) are separate members of one oneof.
    /// Setting either one discards the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameForfeitRequest GameForfeitRequest {
      get { return requestCase_ == RequestOneofCase.GameForfeitRequest ? (global::com.zenmerix.async.GameForfeitRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.GameForfeitRequest;
      }
    }

    /// <summary>Field number for the "game_forfeited_request" field.</summary>
    public const int GameForfeitedRequestFieldNumber = 514;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameForfeitedRequest GameForfeitedRequest {
      get { return requestCase_ == RequestOneofCase.GameForfeitedRequest ? (global::com.zenmerix.async.GameForfeitedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.GameForfeitedRequest;
      }
    }

    /// <summary>Field number for the "async_buddy_list_request" field.</summary>
    public const int AsyncBuddyListRequestFieldNumber = 515;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncBuddyListRequest AsyncBuddyListRequest {
      get { return requestCase_ == RequestOneofCase.AsyncBuddyListRequest ? (global::com.zenmerix.async.AsyncBuddyListRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncBuddyListRequest;
      }
    }

    /// <summary>Field number for the "async_buddy_list_content_request" field.</summary>
    public const int AsyncBuddyListContentRequestFieldNumber = 516;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncBuddyListContentRequest AsyncBuddyListContentRequest {
      get { return requestCase_ == RequestOneofCase.AsyncBuddyListContentRequest ? (global::com.zenmerix.async.AsyncBuddyListContentRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncBuddyListContentRequest;
      }
    }

    /// <summary>Field number for the "async_buddy_presence_partial_update_request" field.</summary>
    public const int AsyncBuddyPresencePartialUpdateRequestFieldNumber = 517;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncBuddyPresencePartialUpdateRequest AsyncBuddyPresencePartialUpdateRequest {
      get { return requestCase_ == RequestOneofCase.AsyncBuddyPresencePartialUpdateRequest ? (global::com.zenmerix.async.AsyncBuddyPresencePartialUpdateRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncBuddyPresencePartialUpdateRequest;
      }
    }

    /// <summary>Field number for the "async_buddy_management_request" field.</summary>
    public const int AsyncBuddyManagementRequestFieldNumber = 518;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncBuddyManagementRequest AsyncBuddyManagementRequest {
      get { return requestCase_ == RequestOneofCase.AsyncBuddyManagementRequest ? (global::com.zenmerix.async.AsyncBuddyManagementRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncBuddyManagementRequest;
      }
    }

    /// <summary>Field number for the "async_buddy_added_request" field.</summary>
    public const int AsyncBuddyAddedRequestFieldNumber = 519;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncBuddyAddedRequest AsyncBuddyAddedRequest {
      get { return requestCase_ == RequestOneofCase.AsyncBuddyAddedRequest ? (global::com.zenmerix.async.AsyncBuddyAddedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncBuddyAddedRequest;
      }
    }

    /// <summary>Field number for the "async_buddy_removed_request" field.</summary>
    public const int AsyncBuddyRemovedRequestFieldNumber = 520;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncBuddyRemovedRequest AsyncBuddyRemovedRequest {
      get { return requestCase_ == RequestOneofCase.AsyncBuddyRemovedRequest ? (global::com.zenmerix.async.AsyncBuddyRemovedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncBuddyRemovedRequest;
      }
    }

    /// <summary>Field number for the "game_outcome_confirmation_request" field.</summary>
    public const int GameOutcomeConfirmationRequestFieldNumber = 522;
    /// <summary>
    /// Field 521 has no member, so numbering resumes at 522 with key 522 × 8 + 2 = 4178.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameOutcomeConfirmationRequest GameOutcomeConfirmationRequest {
      get { return requestCase_ == RequestOneofCase.GameOutcomeConfirmationRequest ? (global::com.zenmerix.async.GameOutcomeConfirmationRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.GameOutcomeConfirmationRequest;
      }
    }

    /// <summary>Field number for the "action_commited_request" field.</summary>
    public const int ActionCommitedRequestFieldNumber = 523;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ActionCommitedRequest ActionCommitedRequest {
      get { return requestCase_ == RequestOneofCase.ActionCommitedRequest ? (global::com.zenmerix.async.ActionCommitedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.ActionCommitedRequest;
      }
    }

    /// <summary>Field number for the "multicast_chat_request" field.</summary>
    public const int MulticastChatRequestFieldNumber = 524;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.MulticastChatRequest MulticastChatRequest {
      get { return requestCase_ == RequestOneofCase.MulticastChatRequest ? (global::com.zenmerix.async.MulticastChatRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.MulticastChatRequest;
      }
    }

    /// <summary>Field number for the "client_chat_request" field.</summary>
    public const int ClientChatRequestFieldNumber = 525;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ClientChatRequest ClientChatRequest {
      get { return requestCase_ == RequestOneofCase.ClientChatRequest ? (global::com.zenmerix.async.ClientChatRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.ClientChatRequest;
      }
    }

    /// <summary>Field number for the "client_chat_blocked_request" field.</summary>
    public const int ClientChatBlockedRequestFieldNumber = 526;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ClientChatBlockedRequest ClientChatBlockedRequest {
      get { return requestCase_ == RequestOneofCase.ClientChatBlockedRequest ? (global::com.zenmerix.async.ClientChatBlockedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.ClientChatBlockedRequest;
      }
    }

    /// <summary>Field number for the "register_presence_request" field.</summary>
    public const int RegisterPresenceRequestFieldNumber = 527;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.RegisterPresenceRequest RegisterPresenceRequest {
      get { return requestCase_ == RequestOneofCase.RegisterPresenceRequest ? (global::com.zenmerix.async.RegisterPresenceRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.RegisterPresenceRequest;
      }
    }

    /// <summary>Field number for the "unregister_presence_request" field.</summary>
    public const int UnregisterPresenceRequestFieldNumber = 528;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.UnregisterPresenceRequest UnregisterPresenceRequest {
      get { return requestCase_ == RequestOneofCase.UnregisterPresenceRequest ? (global::com.zenmerix.async.UnregisterPresenceRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.UnregisterPresenceRequest;
      }
    }

    /// <summary>Field number for the "game_aborted_request" field.</summary>
    public const int GameAbortedRequestFieldNumber = 530;
    /// <summary>
    /// Field 529 has no member. The key here is 530 × 8 + 2 = 4242.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameAbortedRequest GameAbortedRequest {
      get { return requestCase_ == RequestOneofCase.GameAbortedRequest ? (global::com.zenmerix.async.GameAbortedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.GameAbortedRequest;
      }
    }

    /// <summary>Field number for the "game_aborted_confirmation_request" field.</summary>
    public const int GameAbortedConfirmationRequestFieldNumber = 531;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameAbortedConfirmationRequest GameAbortedConfirmationRequest {
      get { return requestCase_ == RequestOneofCase.GameAbortedConfirmationRequest ? (global::com.zenmerix.async.GameAbortedConfirmationRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.GameAbortedConfirmationRequest;
      }
    }

    /// <summary>Field number for the "subscribe_presence_request" field.</summary>
    public const int SubscribePresenceRequestFieldNumber = 532;
    /// <summary>
    /// The property and its case are named SubscribePresenceRequest, but the stored type is
    /// SubscribePresenceServiceRequest. Code that switches on RequestCase uses the case name, while
    /// code that builds the payload uses the service type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.SubscribePresenceServiceRequest SubscribePresenceRequest {
      get { return requestCase_ == RequestOneofCase.SubscribePresenceRequest ? (global::com.zenmerix.async.SubscribePresenceServiceRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.SubscribePresenceRequest;
      }
    }

    /// <summary>Field number for the "unsubscribe_presence_request" field.</summary>
    public const int UnsubscribePresenceRequestFieldNumber = 533;
    /// <summary>
    /// Same split as the member above: the case is UnsubscribePresenceRequest, and the stored type
    /// is UnsubscribePresenceServiceRequest.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.UnsubscribePresenceServiceRequest UnsubscribePresenceRequest {
      get { return requestCase_ == RequestOneofCase.UnsubscribePresenceRequest ? (global::com.zenmerix.async.UnsubscribePresenceServiceRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.UnsubscribePresenceRequest;
      }
    }

    /// <summary>Field number for the "switched_to_game_request" field.</summary>
    public const int SwitchedToGameRequestFieldNumber = 534;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.SwitchedToGameRequest SwitchedToGameRequest {
      get { return requestCase_ == RequestOneofCase.SwitchedToGameRequest ? (global::com.zenmerix.async.SwitchedToGameRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.SwitchedToGameRequest;
      }
    }

    /// <summary>Field number for the "get_chat_history_request" field.</summary>
    public const int GetChatHistoryRequestFieldNumber = 535;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GetChatHistoryRequest GetChatHistoryRequest {
      get { return requestCase_ == RequestOneofCase.GetChatHistoryRequest ? (global::com.zenmerix.async.GetChatHistoryRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.GetChatHistoryRequest;
      }
    }

    /// <summary>Field number for the "client_chat_history_request" field.</summary>
    public const int ClientChatHistoryRequestFieldNumber = 536;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ClientChatHistoryRequest ClientChatHistoryRequest {
      get { return requestCase_ == RequestOneofCase.ClientChatHistoryRequest ? (global::com.zenmerix.async.ClientChatHistoryRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.ClientChatHistoryRequest;
      }
    }

    /// <summary>Field number for the "player_replaced_request" field.</summary>
    public const int PlayerReplacedRequestFieldNumber = 537;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.PlayerReplacedRequest PlayerReplacedRequest {
      get { return requestCase_ == RequestOneofCase.PlayerReplacedRequest ? (global::com.zenmerix.async.PlayerReplacedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.PlayerReplacedRequest;
      }
    }

    /// <summary>Field number for the "leave_sync_game_request" field.</summary>
    public const int LeaveSyncGameRequestFieldNumber = 538;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.LeaveSyncGameRequest LeaveSyncGameRequest {
      get { return requestCase_ == RequestOneofCase.LeaveSyncGameRequest ? (global::com.zenmerix.async.LeaveSyncGameRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.LeaveSyncGameRequest;
      }
    }

    /// <summary>Field number for the "resume_sync_game_request" field.</summary>
    public const int ResumeSyncGameRequestFieldNumber = 539;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ResumeSyncGameRequest ResumeSyncGameRequest {
      get { return requestCase_ == RequestOneofCase.ResumeSyncGameRequest ? (global::com.zenmerix.async.ResumeSyncGameRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.ResumeSyncGameRequest;
      }
    }

    /// <summary>Field number for the "answer_invitation_request" field.</summary>
    public const int AnswerInvitationRequestFieldNumber = 540;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AnswerInvitationRequest AnswerInvitationRequest {
      get { return requestCase_ == RequestOneofCase.AnswerInvitationRequest ? (global::com.zenmerix.async.AnswerInvitationRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AnswerInvitationRequest;
      }
    }

    /// <summary>Field number for the "invitation_answered_request" field.</summary>
    public const int InvitationAnsweredRequestFieldNumber = 541;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.InvitationAnsweredRequest InvitationAnsweredRequest {
      get { return requestCase_ == RequestOneofCase.InvitationAnsweredRequest ? (global::com.zenmerix.async.InvitationAnsweredRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.InvitationAnsweredRequest;
      }
    }

    /// <summary>Field number for the "clock_paused_request" field.</summary>
    public const int ClockPausedRequestFieldNumber = 543;
    /// <summary>
    /// Field 542 has no member. The key for 543 is 543 × 8 + 2 = 4346.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ClockPausedRequest ClockPausedRequest {
      get { return requestCase_ == RequestOneofCase.ClockPausedRequest ? (global::com.zenmerix.async.ClockPausedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.ClockPausedRequest;
      }
    }

    /// <summary>Field number for the "clock_resumed_request" field.</summary>
    public const int ClockResumedRequestFieldNumber = 545;
    /// <summary>
    /// Field 544 has no member, so ClockPausedRequest at 543 and this member at 545 are not
    /// adjacent numbers.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ClockResumedRequest ClockResumedRequest {
      get { return requestCase_ == RequestOneofCase.ClockResumedRequest ? (global::com.zenmerix.async.ClockResumedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.ClockResumedRequest;
      }
    }

    /// <summary>Field number for the "get_clocks_request" field.</summary>
    public const int GetClocksRequestFieldNumber = 546;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GetClocksRequest GetClocksRequest {
      get { return requestCase_ == RequestOneofCase.GetClocksRequest ? (global::com.zenmerix.async.GetClocksRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.GetClocksRequest;
      }
    }

    /// <summary>Field number for the "clocks_status_request" field.</summary>
    public const int ClocksStatusRequestFieldNumber = 547;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ClocksStatusRequest ClocksStatusRequest {
      get { return requestCase_ == RequestOneofCase.ClocksStatusRequest ? (global::com.zenmerix.async.ClocksStatusRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.ClocksStatusRequest;
      }
    }

    /// <summary>Field number for the "async_ignore_list_request" field.</summary>
    public const int AsyncIgnoreListRequestFieldNumber = 560;
    /// <summary>
    /// Numbering jumps from 547 to 560 here. The key is 560 × 8 + 2 = 4482.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncIgnoreListRequest AsyncIgnoreListRequest {
      get { return requestCase_ == RequestOneofCase.AsyncIgnoreListRequest ? (global::com.zenmerix.async.AsyncIgnoreListRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncIgnoreListRequest;
      }
    }

    /// <summary>Field number for the "async_ignore_list_content_request" field.</summary>
    public const int AsyncIgnoreListContentRequestFieldNumber = 561;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncIgnoreListContentRequest AsyncIgnoreListContentRequest {
      get { return requestCase_ == RequestOneofCase.AsyncIgnoreListContentRequest ? (global::com.zenmerix.async.AsyncIgnoreListContentRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncIgnoreListContentRequest;
      }
    }

    /// <summary>Field number for the "async_ignore_management_request" field.</summary>
    public const int AsyncIgnoreManagementRequestFieldNumber = 562;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncIgnoreManagementRequest AsyncIgnoreManagementRequest {
      get { return requestCase_ == RequestOneofCase.AsyncIgnoreManagementRequest ? (global::com.zenmerix.async.AsyncIgnoreManagementRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncIgnoreManagementRequest;
      }
    }

    /// <summary>Field number for the "async_ignore_added_request" field.</summary>
    public const int AsyncIgnoreAddedRequestFieldNumber = 563;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncIgnoreAddedRequest AsyncIgnoreAddedRequest {
      get { return requestCase_ == RequestOneofCase.AsyncIgnoreAddedRequest ? (global::com.zenmerix.async.AsyncIgnoreAddedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncIgnoreAddedRequest;
      }
    }

    /// <summary>Field number for the "async_ignore_removed_request" field.</summary>
    public const int AsyncIgnoreRemovedRequestFieldNumber = 564;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncIgnoreRemovedRequest AsyncIgnoreRemovedRequest {
      get { return requestCase_ == RequestOneofCase.AsyncIgnoreRemovedRequest ? (global::com.zenmerix.async.AsyncIgnoreRemovedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AsyncIgnoreRemovedRequest;
      }
    }

    /// <summary>Field number for the "user_update_data_required_request" field.</summary>
    public const int UserUpdateDataRequiredRequestFieldNumber = 565;
    /// <summary>
    /// The property and case are named UserUpdateDataRequiredRequest, but the stored type is
    /// UserDataUpdateRequiredRequest, with the words in a different order. The case name and the
    /// type name are not interchangeable.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.UserDataUpdateRequiredRequest UserUpdateDataRequiredRequest {
      get { return requestCase_ == RequestOneofCase.UserUpdateDataRequiredRequest ? (global::com.zenmerix.async.UserDataUpdateRequiredRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.UserUpdateDataRequiredRequest;
      }
    }

    /// <summary>Field number for the "update_user_data_request" field.</summary>
    public const int UpdateUserDataRequestFieldNumber = 566;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.UpdateUserDataRequest UpdateUserDataRequest {
      get { return requestCase_ == RequestOneofCase.UpdateUserDataRequest ? (global::com.zenmerix.async.UpdateUserDataRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.UpdateUserDataRequest;
      }
    }

    /// <summary>Field number for the "user_data_updated_request" field.</summary>
    public const int UserDataUpdatedRequestFieldNumber = 567;
    /// <summary>
    /// Holds the UserDataUpdatedRequest type carrying GameId, UserData and PlayerId. The key for
    /// 567 is 567 × 8 + 2 = 4538, written as 0xBA 0x23.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.UserDataUpdatedRequest UserDataUpdatedRequest {
      get { return requestCase_ == RequestOneofCase.UserDataUpdatedRequest ? (global::com.zenmerix.async.UserDataUpdatedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.UserDataUpdatedRequest;
      }
    }

    /// <summary>Field number for the "game_state_updated_request" field.</summary>
    public const int GameStateUpdatedRequestFieldNumber = 568;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameStateUpdatedRequest GameStateUpdatedRequest {
      get { return requestCase_ == RequestOneofCase.GameStateUpdatedRequest ? (global::com.zenmerix.async.GameStateUpdatedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.GameStateUpdatedRequest;
      }
    }

    /// <summary>Field number for the "game_user_data_updated_request" field.</summary>
    public const int GameUserDataUpdatedRequestFieldNumber = 569;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameUserDataUpdatedRequest GameUserDataUpdatedRequest {
      get { return requestCase_ == RequestOneofCase.GameUserDataUpdatedRequest ? (global::com.zenmerix.async.GameUserDataUpdatedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.GameUserDataUpdatedRequest;
      }
    }

    /// <summary>Field number for the "interrupt_action_request" field.</summary>
    public const int InterruptActionRequestFieldNumber = 570;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.InterruptActionRequest InterruptActionRequest {
      get { return requestCase_ == RequestOneofCase.InterruptActionRequest ? (global::com.zenmerix.async.InterruptActionRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.InterruptActionRequest;
      }
    }

    /// <summary>Field number for the "action_interrupted_request" field.</summary>
    public const int ActionInterruptedRequestFieldNumber = 571;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ActionInterruptedRequest ActionInterruptedRequest {
      get { return requestCase_ == RequestOneofCase.ActionInterruptedRequest ? (global::com.zenmerix.async.ActionInterruptedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.ActionInterruptedRequest;
      }
    }

    /// <summary>Field number for the "interruption_over_request" field.</summary>
    public const int InterruptionOverRequestFieldNumber = 572;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.InterruptionOverRequest InterruptionOverRequest {
      get { return requestCase_ == RequestOneofCase.InterruptionOverRequest ? (global::com.zenmerix.async.InterruptionOverRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.InterruptionOverRequest;
      }
    }

    /// <summary>Field number for the "interrupt_action_error_request" field.</summary>
    public const int InterruptActionErrorRequestFieldNumber = 573;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.InterruptActionErrorRequest InterruptActionErrorRequest {
      get { return requestCase_ == RequestOneofCase.InterruptActionErrorRequest ? (global::com.zenmerix.async.InterruptActionErrorRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.InterruptActionErrorRequest;
      }
    }

    /// <summary>Field number for the "enter_lobby_request" field.</summary>
    public const int EnterLobbyRequestFieldNumber = 600;
    /// <summary>
    /// Numbering jumps from 573 to 600 here. The key is 600 × 8 + 2 = 4802, written as 0xC2 0x25.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.EnterLobbyRequest EnterLobbyRequest {
      get { return requestCase_ == RequestOneofCase.EnterLobbyRequest ? (global::com.zenmerix.async.EnterLobbyRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.EnterLobbyRequest;
      }
    }

    /// <summary>Field number for the "lobby_entered_request" field.</summary>
    public const int LobbyEnteredRequestFieldNumber = 601;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.LobbyEnteredRequest LobbyEnteredRequest {
      get { return requestCase_ == RequestOneofCase.LobbyEnteredRequest ? (global::com.zenmerix.async.LobbyEnteredRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.LobbyEnteredRequest;
      }
    }

    /// <summary>Field number for the "exit_lobby_request" field.</summary>
    public const int ExitLobbyRequestFieldNumber = 602;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ExitLobbyRequest ExitLobbyRequest {
      get { return requestCase_ == RequestOneofCase.ExitLobbyRequest ? (global::com.zenmerix.async.ExitLobbyRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.ExitLobbyRequest;
      }
    }

    /// <summary>Field number for the "lobby_exited_request" field.</summary>
    public const int LobbyExitedRequestFieldNumber = 603;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.LobbyExitedRequest LobbyExitedRequest {
      get { return requestCase_ == RequestOneofCase.LobbyExitedRequest ? (global::com.zenmerix.async.LobbyExitedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.LobbyExitedRequest;
      }
    }

    /// <summary>Field number for the "lobby_player_list_request" field.</summary>
    public const int LobbyPlayerListRequestFieldNumber = 604;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.LobbyPlayerListRequest LobbyPlayerListRequest {
      get { return requestCase_ == RequestOneofCase.LobbyPlayerListRequest ? (global::com.zenmerix.async.LobbyPlayerListRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.LobbyPlayerListRequest;
      }
    }

    /// <summary>Field number for the "ask_player_info_request" field.</summary>
    public const int AskPlayerInfoRequestFieldNumber = 605;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AskPlayerInfoRequest AskPlayerInfoRequest {
      get { return requestCase_ == RequestOneofCase.AskPlayerInfoRequest ? (global::com.zenmerix.async.AskPlayerInfoRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AskPlayerInfoRequest;
      }
    }

    /// <summary>Field number for the "lobby_player_info_request" field.</summary>
    public const int LobbyPlayerInfoRequestFieldNumber = 606;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.LobbyPlayerInfoRequest LobbyPlayerInfoRequest {
      get { return requestCase_ == RequestOneofCase.LobbyPlayerInfoRequest ? (global::com.zenmerix.async.LobbyPlayerInfoRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.LobbyPlayerInfoRequest;
      }
    }

    /// <summary>Field number for the "lobby_create_game_request" field.</summary>
    public const int LobbyCreateGameRequestFieldNumber = 607;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.LobbyCreateGameRequest LobbyCreateGameRequest {
      get { return requestCase_ == RequestOneofCase.LobbyCreateGameRequest ? (global::com.zenmerix.async.LobbyCreateGameRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.LobbyCreateGameRequest;
      }
    }

    /// <summary>Field number for the "lobby_game_created_request" field.</summary>
    public const int LobbyGameCreatedRequestFieldNumber = 608;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.LobbyGameCreatedRequest LobbyGameCreatedRequest {
      get { return requestCase_ == RequestOneofCase.LobbyGameCreatedRequest ? (global::com.zenmerix.async.LobbyGameCreatedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.LobbyGameCreatedRequest;
      }
    }

    /// <summary>Field number for the "lobby_game_list_request" field.</summary>
    public const int LobbyGameListRequestFieldNumber = 609;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.LobbyGameListRequest LobbyGameListRequest {
      get { return requestCase_ == RequestOneofCase.LobbyGameListRequest ? (global::com.zenmerix.async.LobbyGameListRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.LobbyGameListRequest;
      }
    }

    /// <summary>Field number for the "lobby_join_game_request" field.</summary>
    public const int LobbyJoinGameRequestFieldNumber = 610;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.LobbyJoinGameRequest LobbyJoinGameRequest {
      get { return requestCase_ == RequestOneofCase.LobbyJoinGameRequest ? (global::com.zenmerix.async.LobbyJoinGameRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.LobbyJoinGameRequest;
      }
    }

    /// <summary>Field number for the "lobby_new_player_request" field.</summary>
    public const int LobbyNewPlayerRequestFieldNumber = 611;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.LobbyNewPlayerRequest LobbyNewPlayerRequest {
      get { return requestCase_ == RequestOneofCase.LobbyNewPlayerRequest ? (global::com.zenmerix.async.LobbyNewPlayerRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.LobbyNewPlayerRequest;
      }
    }

    /// <summary>Field number for the "lobby_join_denied_request" field.</summary>
    public const int LobbyJoinDeniedRequestFieldNumber = 612;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.LobbyJoinDeniedRequest LobbyJoinDeniedRequest {
      get { return requestCase_ == RequestOneofCase.LobbyJoinDeniedRequest ? (global::com.zenmerix.async.LobbyJoinDeniedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.LobbyJoinDeniedRequest;
      }
    }

    /// <summary>Field number for the "lobby_leave_game_request" field.</summary>
    public const int LobbyLeaveGameRequestFieldNumber = 613;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.LobbyLeaveGameRequest LobbyLeaveGameRequest {
      get { return requestCase_ == RequestOneofCase.LobbyLeaveGameRequest ? (global::com.zenmerix.async.LobbyLeaveGameRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.LobbyLeaveGameRequest;
      }
    }

    /// <summary>Field number for the "lobby_player_left_game_request" field.</summary>
    public const int LobbyPlayerLeftGameRequestFieldNumber = 614;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.LobbyPlayerLeftGameRequest LobbyPlayerLeftGameRequest {
      get { return requestCase_ == RequestOneofCase.LobbyPlayerLeftGameRequest ? (global::com.zenmerix.async.LobbyPlayerLeftGameRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.LobbyPlayerLeftGameRequest;
      }
    }

    /// <summary>Field number for the "lobby_start_game_request" field.</summary>
    public const int LobbyStartGameRequestFieldNumber = 615;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.LobbyStartGameRequest LobbyStartGameRequest {
      get { return requestCase_ == RequestOneofCase.LobbyStartGameRequest ? (global::com.zenmerix.async.LobbyStartGameRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.LobbyStartGameRequest;
      }
    }

    /// <summary>Field number for the "lobby_start_game_denied_request" field.</summary>
    public const int LobbyStartGameDeniedRequestFieldNumber = 616;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.LobbyStartGameDeniedRequest LobbyStartGameDeniedRequest {
      get { return requestCase_ == RequestOneofCase.LobbyStartGameDeniedRequest ? (global::com.zenmerix.async.LobbyStartGameDeniedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.LobbyStartGameDeniedRequest;
      }
    }

    /// <summary>Field number for the "subscribe_to_observable_game_list_request" field.</summary>
    public const int SubscribeToObservableGameListRequestFieldNumber = 620;
    /// <summary>
    /// Numbers 617 to 619 have no member, so this member starts at 620.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.SubscribeToObservableGameListRequest SubscribeToObservableGameListRequest {
      get { return requestCase_ == RequestOneofCase.SubscribeToObservableGameListRequest ? (global::com.zenmerix.async.SubscribeToObservableGameListRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.SubscribeToObservableGameListRequest;
      }
    }

    /// <summary>Field number for the "subscribed_to_observable_game_list_request" field.</summary>
    public const int SubscribedToObservableGameListRequestFieldNumber = 621;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.SubscribedToObservableGameListRequest SubscribedToObservableGameListRequest {
      get { return requestCase_ == RequestOneofCase.SubscribedToObservableGameListRequest ? (global::com.zenmerix.async.SubscribedToObservableGameListRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.SubscribedToObservableGameListRequest;
      }
    }

    /// <summary>Field number for the "observable_game_list_request" field.</summary>
    public const int ObservableGameListRequestFieldNumber = 622;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ObservableGameListRequest ObservableGameListRequest {
      get { return requestCase_ == RequestOneofCase.ObservableGameListRequest ? (global::com.zenmerix.async.ObservableGameListRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.ObservableGameListRequest;
      }
    }

    /// <summary>Field number for the "ask_any_player_info_request" field.</summary>
    public const int AskAnyPlayerInfoRequestFieldNumber = 630;
    /// <summary>
    /// Numbers 623 to 629 have no member. The key for 630 is 630 × 8 + 2 = 5042.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AskAnyPlayerInfoRequest AskAnyPlayerInfoRequest {
      get { return requestCase_ == RequestOneofCase.AskAnyPlayerInfoRequest ? (global::com.zenmerix.async.AskAnyPlayerInfoRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.AskAnyPlayerInfoRequest;
      }
    }

    /// <summary>Field number for the "player_info_request" field.</summary>
    public const int PlayerInfoRequestFieldNumber = 631;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.PlayerInfoRequest PlayerInfoRequest {
      get { return requestCase_ == RequestOneofCase.PlayerInfoRequest ? (global::com.zenmerix.async.PlayerInfoRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.PlayerInfoRequest;
      }
    }

    /// <summary>Field number for the "start_observe_game_request" field.</summary>
    public const int StartObserveGameRequestFieldNumber = 650;
    /// <summary>
    /// Numbers 632 to 649 have no member, so this member starts at 650.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.StartObserveGameRequest StartObserveGameRequest {
      get { return requestCase_ == RequestOneofCase.StartObserveGameRequest ? (global::com.zenmerix.async.StartObserveGameRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.StartObserveGameRequest;
      }
    }

    /// <summary>Field number for the "stop_observe_game_request" field.</summary>
    public const int StopObserveGameRequestFieldNumber = 651;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.StopObserveGameRequest StopObserveGameRequest {
      get { return requestCase_ == RequestOneofCase.StopObserveGameRequest ? (global::com.zenmerix.async.StopObserveGameRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.StopObserveGameRequest;
      }
    }

    /// <summary>Field number for the "game_observed_request" field.</summary>
    public const int GameObservedRequestFieldNumber = 652;
    /// <summary>
    /// Key for field 652: 652 × 8 + 2 = 5218, written as 0xE2 0x28.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameObservedRequest GameObservedRequest {
      get { return requestCase_ == RequestOneofCase.GameObservedRequest ? (global::com.zenmerix.async.GameObservedRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.GameObservedRequest;
      }
    }

    /// <summary>Field number for the "ping_request" field.</summary>
    public const int PingRequestFieldNumber = 777;
    /// <summary>
    /// The only member whose type comes from the same namespace as Message. Its key is 777 × 8 + 2
    /// = 6218, written as 0xCA 0x30.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.mm.PingRequest PingRequest {
      get { return requestCase_ == RequestOneofCase.PingRequest ? (global::com.zenmerix.mm.PingRequest) request_ : null; }
      set {
        request_ = value;
        requestCase_ = value == null ? RequestOneofCase.None : RequestOneofCase.PingRequest;
      }
    }

    /// <summary>
    /// One shared slot for every oneof member, typed object so that any payload fits. The property
    /// setters and ClearRequest write it together with requestCase_, so the pair agree: request_ is
    /// null when the case is None and holds the matching payload otherwise.
    /// </summary>
    private object request_;
    /// <summary>Enum of possible cases for the "request" oneof.</summary>
    public enum RequestOneofCase {
      /// <summary>
      /// Zero is never a valid protobuf field number, so it can serve as the empty marker.
      /// requestCase_ starts here, and ClearRequest or a null assignment returns it here.
      /// </summary>
      None = 0,
      AsyncAuthRequest = 400,
      AsyncDisconnectRequest = 401,
      GameCreatedRequest = 404,
      EngageGameWithFriendsRequest = 405,
      AsyncConnectedRequest = 406,
      AsyncConnectionErrorRequest = 407,
      AskServerStatisticsRequest = 408,
      ServerStatisticsRequest = 409,
      AsyncUnlinkDeviceRequest = 412,
      AsyncDeviceUnlinkedRequest = 413,
      ActionRequiredRequest = 500,
      CommitActionRequest = 501,
      MulticastDataRequest = 502,
      ClientDataRequest = 503,
      PlayerTimeoutRequest = 504,
      ErrorRequest = 505,
      PlayerPresenceUpdateRequest = 506,
      GameOverRequest = 507,
      GameOutcomeRequest = 508,
      PlayerIdleProgressRequest = 509,
      WhatsNewPussycatRequest = 511,
      GameStatusReportRequest = 512,
      GameForfeitRequest = 513,
      GameForfeitedRequest = 514,
      AsyncBuddyListRequest = 515,
      AsyncBuddyListContentRequest = 516,
      AsyncBuddyPresencePartialUpdateRequest = 517,
      AsyncBuddyManagementRequest = 518,
      AsyncBuddyAddedRequest = 519,
      AsyncBuddyRemovedRequest = 520,
      GameOutcomeConfirmationRequest = 522,
      ActionCommitedRequest = 523,
      MulticastChatRequest = 524,
      ClientChatRequest = 525,
      ClientChatBlockedRequest = 526,
      RegisterPresenceRequest = 527,
      UnregisterPresenceRequest = 528,
      GameAbortedRequest = 530,
      GameAbortedConfirmationRequest = 531,
      SubscribePresenceRequest = 532,
      UnsubscribePresenceRequest = 533,
      SwitchedToGameRequest = 534,
      GetChatHistoryRequest = 535,
      ClientChatHistoryRequest = 536,
      PlayerReplacedRequest = 537,
      LeaveSyncGameRequest = 538,
      ResumeSyncGameRequest = 539,
      AnswerInvitationRequest = 540,
      InvitationAnsweredRequest = 541,
      ClockPausedRequest = 543,
      ClockResumedRequest = 545,
      GetClocksRequest = 546,
      ClocksStatusRequest = 547,
      AsyncIgnoreListRequest = 560,
      AsyncIgnoreListContentRequest = 561,
      AsyncIgnoreManagementRequest = 562,
      AsyncIgnoreAddedRequest = 563,
      AsyncIgnoreRemovedRequest = 564,
      UserUpdateDataRequiredRequest = 565,
      UpdateUserDataRequest = 566,
      UserDataUpdatedRequest = 567,
      GameStateUpdatedRequest = 568,
      GameUserDataUpdatedRequest = 569,
      InterruptActionRequest = 570,
      ActionInterruptedRequest = 571,
      InterruptionOverRequest = 572,
      InterruptActionErrorRequest = 573,
      EnterLobbyRequest = 600,
      LobbyEnteredRequest = 601,
      ExitLobbyRequest = 602,
      LobbyExitedRequest = 603,
      LobbyPlayerListRequest = 604,
      AskPlayerInfoRequest = 605,
      LobbyPlayerInfoRequest = 606,
      LobbyCreateGameRequest = 607,
      LobbyGameCreatedRequest = 608,
      LobbyGameListRequest = 609,
      LobbyJoinGameRequest = 610,
      LobbyNewPlayerRequest = 611,
      LobbyJoinDeniedRequest = 612,
      LobbyLeaveGameRequest = 613,
      LobbyPlayerLeftGameRequest = 614,
      LobbyStartGameRequest = 615,
      LobbyStartGameDeniedRequest = 616,
      SubscribeToObservableGameListRequest = 620,
      SubscribedToObservableGameListRequest = 621,
      ObservableGameListRequest = 622,
      AskAnyPlayerInfoRequest = 630,
      PlayerInfoRequest = 631,
      StartObserveGameRequest = 650,
      StopObserveGameRequest = 651,
      GameObservedRequest = 652,
      /// <summary>
      /// 777 is the highest value in use. Every value here is below 2048, so each member's key fits
      /// in two varint bytes.
      /// </summary>
      PingRequest = 777,
    }
    /// <summary>
    /// Starts at None, matching request_ being null. Outside code reads it through RequestCase.
    /// </summary>
    private RequestOneofCase requestCase_ = RequestOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RequestOneofCase RequestCase {
      // Switching on RequestCase tells which member is set without calling each getter in turn.
      get { return requestCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearRequest() {
      requestCase_ = RequestOneofCase.None;
      request_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast turns any non-Message argument, including null, into null, which the typed
      // overload then rejects.
      return Equals(other as Message);
    }

    /// <summary>
    /// Compares by value: reference checks first, then the request number, then each member in
    /// turn, then the case, then the unknown fields. Two messages holding different payload types
    /// differ at the first member where one side is null and the other is not.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Message other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // A plain int comparison, so a message with RequestNumber 0 and one with 5 differ even when
      // their payloads match.
      if (RequestNumber != other.RequestNumber) return false;
      // object.Equals returns true when both sides are null and otherwise calls the payload's own
      // Equals. Inactive members compare as null against null, so only the active member's content
      // is really compared.
      if (!object.Equals(AsyncAuthRequest, other.AsyncAuthRequest)) return false;
      if (!object.Equals(AsyncDisconnectRequest, other.AsyncDisconnectRequest)) return false;
      if (!object.Equals(GameCreatedRequest, other.GameCreatedRequest)) return false;
      if (!object.Equals(EngageGameWithFriendsRequest, other.EngageGameWithFriendsRequest)) return false;
      if (!object.Equals(AsyncConnectedRequest, other.AsyncConnectedRequest)) return false;
      if (!object.Equals(AsyncConnectionErrorRequest, other.AsyncConnectionErrorRequest)) return false;
      if (!object.Equals(AskServerStatisticsRequest, other.AskServerStatisticsRequest)) return false;
      if (!object.Equals(ServerStatisticsRequest, other.ServerStatisticsRequest)) return false;
      if (!object.Equals(AsyncUnlinkDeviceRequest, other.AsyncUnlinkDeviceRequest)) return false;
      if (!object.Equals(AsyncDeviceUnlinkedRequest, other.AsyncDeviceUnlinkedRequest)) return false;
      if (!object.Equals(ActionRequiredRequest, other.ActionRequiredRequest)) return false;
      if (!object.Equals(CommitActionRequest, other.CommitActionRequest)) return false;
      if (!object.Equals(MulticastDataRequest, other.MulticastDataRequest)) return false;
      if (!object.Equals(ClientDataRequest, other.ClientDataRequest)) return false;
      if (!object.Equals(PlayerTimeoutRequest, other.PlayerTimeoutRequest)) return false;
      if (!object.Equals(ErrorRequest, other.ErrorRequest)) return false;
      if (!object.Equals(PlayerPresenceUpdateRequest, other.PlayerPresenceUpdateRequest)) return false;
      if (!object.Equals(GameOverRequest, other.GameOverRequest)) return false;
      if (!object.Equals(GameOutcomeRequest, other.GameOutcomeRequest)) return false;
      if (!object.Equals(PlayerIdleProgressRequest, other.PlayerIdleProgressRequest)) return false;
      // Example: two WhatsNewPussycatRequest payloads with GameId 7, one with SummaryDataOnly true
      // and one with false, make this line return false.
      if (!object.Equals(WhatsNewPussycatRequest, other.WhatsNewPussycatRequest)) return false;
      if (!object.Equals(GameStatusReportRequest, other.GameStatusReportRequest)) return false;
      if (!object.Equals(GameForfeitRequest, other.GameForfeitRequest)) return false;
      if (!object.Equals(GameForfeitedRequest, other.GameForfeitedRequest)) return false;
      if (!object.Equals(AsyncBuddyListRequest, other.AsyncBuddyListRequest)) return false;
      if (!object.Equals(AsyncBuddyListContentRequest, other.AsyncBuddyListContentRequest)) return false;
      if (!object.Equals(AsyncBuddyPresencePartialUpdateRequest, other.AsyncBuddyPresencePartialUpdateRequest)) return false;
      if (!object.Equals(AsyncBuddyManagementRequest, other.AsyncBuddyManagementRequest)) return false;
      if (!object.Equals(AsyncBuddyAddedRequest, other.AsyncBuddyAddedRequest)) return false;
      if (!object.Equals(AsyncBuddyRemovedRequest, other.AsyncBuddyRemovedRequest)) return false;
      if (!object.Equals(GameOutcomeConfirmationRequest, other.GameOutcomeConfirmationRequest)) return false;
      if (!object.Equals(ActionCommitedRequest, other.ActionCommitedRequest)) return false;
      if (!object.Equals(MulticastChatRequest, other.MulticastChatRequest)) return false;
      if (!object.Equals(ClientChatRequest, other.ClientChatRequest)) return false;
      if (!object.Equals(ClientChatBlockedRequest, other.ClientChatBlockedRequest)) return false;
      if (!object.Equals(RegisterPresenceRequest, other.RegisterPresenceRequest)) return false;
      if (!object.Equals(UnregisterPresenceRequest, other.UnregisterPresenceRequest)) return false;
      if (!object.Equals(GameAbortedRequest, other.GameAbortedRequest)) return false;
      if (!object.Equals(GameAbortedConfirmationRequest, other.GameAbortedConfirmationRequest)) return false;
      if (!object.Equals(SubscribePresenceRequest, other.SubscribePresenceRequest)) return false;
      if (!object.Equals(UnsubscribePresenceRequest, other.UnsubscribePresenceRequest)) return false;
      if (!object.Equals(SwitchedToGameRequest, other.SwitchedToGameRequest)) return false;
      if (!object.Equals(GetChatHistoryRequest, other.GetChatHistoryRequest)) return false;
      if (!object.Equals(ClientChatHistoryRequest, other.ClientChatHistoryRequest)) return false;
      if (!object.Equals(PlayerReplacedRequest, other.PlayerReplacedRequest)) return false;
      if (!object.Equals(LeaveSyncGameRequest, other.LeaveSyncGameRequest)) return false;
      if (!object.Equals(ResumeSyncGameRequest, other.ResumeSyncGameRequest)) return false;
      if (!object.Equals(AnswerInvitationRequest, other.AnswerInvitationRequest)) return false;
      if (!object.Equals(InvitationAnsweredRequest, other.InvitationAnsweredRequest)) return false;
      if (!object.Equals(ClockPausedRequest, other.ClockPausedRequest)) return false;
      if (!object.Equals(ClockResumedRequest, other.ClockResumedRequest)) return false;
      if (!object.Equals(GetClocksRequest, other.GetClocksRequest)) return false;
      if (!object.Equals(ClocksStatusRequest, other.ClocksStatusRequest)) return false;
      if (!object.Equals(AsyncIgnoreListRequest, other.AsyncIgnoreListRequest)) return false;
      if (!object.Equals(AsyncIgnoreListContentRequest, other.AsyncIgnoreListContentRequest)) return false;
      if (!object.Equals(AsyncIgnoreManagementRequest, other.AsyncIgnoreManagementRequest)) return false;
      if (!object.Equals(AsyncIgnoreAddedRequest, other.AsyncIgnoreAddedRequest)) return false;
      if (!object.Equals(AsyncIgnoreRemovedRequest, other.AsyncIgnoreRemovedRequest)) return false;
      if (!object.Equals(UserUpdateDataRequiredRequest, other.UserUpdateDataRequiredRequest)) return false;
      if (!object.Equals(UpdateUserDataRequest, other.UpdateUserDataRequest)) return false;
      // For this member the comparison goes to UserDataUpdatedRequest.Equals, which checks GameId,
      // UserData, PlayerId and that payload's unknown fields.
      if (!object.Equals(UserDataUpdatedRequest, other.UserDataUpdatedRequest)) return false;
      if (!object.Equals(GameStateUpdatedRequest, other.GameStateUpdatedRequest)) return false;
      if (!object.Equals(GameUserDataUpdatedRequest, other.GameUserDataUpdatedRequest)) return false;
      if (!object.Equals(InterruptActionRequest, other.InterruptActionRequest)) return false;
      if (!object.Equals(ActionInterruptedRequest, other.ActionInterruptedRequest)) return false;
      if (!object.Equals(InterruptionOverRequest, other.InterruptionOverRequest)) return false;
      if (!object.Equals(InterruptActionErrorRequest, other.InterruptActionErrorRequest)) return false;
      if (!object.Equals(EnterLobbyRequest, other.EnterLobbyRequest)) return false;
      if (!object.Equals(LobbyEnteredRequest, other.LobbyEnteredRequest)) return false;
      if (!object.Equals(ExitLobbyRequest, other.ExitLobbyRequest)) return false;
      if (!object.Equals(LobbyExitedRequest, other.LobbyExitedRequest)) return false;
      if (!object.Equals(LobbyPlayerListRequest, other.LobbyPlayerListRequest)) return false;
      if (!object.Equals(AskPlayerInfoRequest, other.AskPlayerInfoRequest)) return false;
      if (!object.Equals(LobbyPlayerInfoRequest, other.LobbyPlayerInfoRequest)) return false;
      if (!object.Equals(LobbyCreateGameRequest, other.LobbyCreateGameRequest)) return false;
      if (!object.Equals(LobbyGameCreatedRequest, other.LobbyGameCreatedRequest)) return false;
      if (!object.Equals(LobbyGameListRequest, other.LobbyGameListRequest)) return false;
      if (!object.Equals(LobbyJoinGameRequest, other.LobbyJoinGameRequest)) return false;
      if (!object.Equals(LobbyNewPlayerRequest, other.LobbyNewPlayerRequest)) return false;
      if (!object.Equals(LobbyJoinDeniedRequest, other.LobbyJoinDeniedRequest)) return false;
      if (!object.Equals(LobbyLeaveGameRequest, other.LobbyLeaveGameRequest)) return false;
      if (!object.Equals(LobbyPlayerLeftGameRequest, other.LobbyPlayerLeftGameRequest)) return false;
      if (!object.Equals(LobbyStartGameRequest, other.LobbyStartGameRequest)) return false;
      if (!object.Equals(LobbyStartGameDeniedRequest, other.LobbyStartGameDeniedRequest)) return false;
      if (!object.Equals(SubscribeToObservableGameListRequest, other.SubscribeToObservableGameListRequest)) return false;
      if (!object.Equals(SubscribedToObservableGameListRequest, other.SubscribedToObservableGameListRequest)) return false;
      if (!object.Equals(ObservableGameListRequest, other.ObservableGameListRequest)) return false;
      if (!object.Equals(AskAnyPlayerInfoRequest, other.AskAnyPlayerInfoRequest)) return false;
      if (!object.Equals(PlayerInfoRequest, other.PlayerInfoRequest)) return false;
      if (!object.Equals(StartObserveGameRequest, other.StartObserveGameRequest)) return false;
      if (!object.Equals(StopObserveGameRequest, other.StopObserveGameRequest)) return false;
      if (!object.Equals(GameObservedRequest, other.GameObservedRequest)) return false;
      if (!object.Equals(PingRequest, other.PingRequest)) return false;
      // Reached only after every member matched, so both sides hold equal payloads or neither
      // holds one. The case comparison settles which member is set.
      if (RequestCase != other.RequestCase) return false;
      // Unknown fields count toward equality, so two messages with the same known content but
      // different unrecognised fields are not equal. Null on both sides counts as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Message other) {
      if (other == null) {
        return;
      }
      // Zero counts as unset. If other.RequestNumber is 0, this message keeps its number; if it is
      // 42, this message's number becomes 42.
      if (other.RequestNumber != 0) {
        RequestNumber = other.RequestNumber;
      }
      // Only other's active case is handled. If this message already holds the same member, the
      // incoming fields merge into it. If it holds a different member or none, the getter returns
      // null, so a new empty payload is assigned, which switches the case and drops the old
      // payload, and the merge fills it. When other is None, no branch runs and this payload
      // stays.
      switch (other.RequestCase) {
        case RequestOneofCase.AsyncAuthRequest:
          // Null here means this member is not the active one. It cannot mean a payload was set to
          // null, since assigning null would have cleared the case.
          if (AsyncAuthRequest == null) {
            AsyncAuthRequest = new global::com.zenmerix.async.AsyncAuthRequest();
          }
          // Reads back through the getter after the possible assignment, so it merges into the
          // instance now stored in request_. The payload object from other is not stored here, so
          // the two messages do not share it.
          AsyncAuthRequest.MergeFrom(other.AsyncAuthRequest);
          break;
        case RequestOneofCase.AsyncDisconnectRequest:
          if (AsyncDisconnectRequest == null) {
            AsyncDisconnectRequest = new global::com.zenmerix.async.AsyncDisconnectRequest();
          }
          AsyncDisconnectRequest.MergeFrom(other.AsyncDisconnectRequest);
          break;
        case RequestOneofCase.GameCreatedRequest:
          if (GameCreatedRequest == null) {
            GameCreatedRequest = new global::com.zenmerix.async.GameCreatedRequest();
          }
          GameCreatedRequest.MergeFrom(other.GameCreatedRequest);
          break;
        case RequestOneofCase.EngageGameWithFriendsRequest:
          if (EngageGameWithFriendsRequest == null) {
            EngageGameWithFriendsRequest = new global::com.zenmerix.async.EngageGameWithFriendsRequest();
          }
          EngageGameWithFriendsRequest.MergeFrom(other.EngageGameWithFriendsRequest);
          break;
        case RequestOneofCase.AsyncConnectedRequest:
          if (AsyncConnectedRequest == null) {
            AsyncConnectedRequest = new global::com.zenmerix.async.AsyncConnectedRequest();
          }
          AsyncConnectedRequest.MergeFrom(other.AsyncConnectedRequest);
          break;
        case RequestOneofCase.AsyncConnectionErrorRequest:
          if (AsyncConnectionErrorRequest == null) {
            AsyncConnectionErrorRequest = new global::com.zenmerix.async.AsyncConnectionErrorRequest();
          }
          AsyncConnectionErrorRequest.MergeFrom(other.AsyncConnectionErrorRequest);
          break;
        case RequestOneofCase.AskServerStatisticsRequest:
          if (AskServerStatisticsRequest == null) {
            AskServerStatisticsRequest = new global::com.zenmerix.async.AskServerStatisticsRequest();
          }
          AskServerStatisticsRequest.MergeFrom(other.AskServerStatisticsRequest);
          break;
        case RequestOneofCase.ServerStatisticsRequest:
          if (ServerStatisticsRequest == null) {
            ServerStatisticsRequest = new global::com.zenmerix.async.ServerStatisticsRequest();
          }
          ServerStatisticsRequest.MergeFrom(other.ServerStatisticsRequest);
          break;
        case RequestOneofCase.AsyncUnlinkDeviceRequest:
          if (AsyncUnlinkDeviceRequest == null) {
            AsyncUnlinkDeviceRequest = new global::com.zenmerix.async.AsyncUnlinkDeviceRequest();
          }
          AsyncUnlinkDeviceRequest.MergeFrom(other.AsyncUnlinkDeviceRequest);
          break;
        case RequestOneofCase.AsyncDeviceUnlinkedRequest:
          if (AsyncDeviceUnlinkedRequest == null) {
            AsyncDeviceUnlinkedRequest = new global::com.zenmerix.async.AsyncDeviceUnlinkedRequest();
          }
          AsyncDeviceUnlinkedRequest.MergeFrom(other.AsyncDeviceUnlinkedRequest);
          break;
        case RequestOneofCase.ActionRequiredRequest:
          if (ActionRequiredRequest == null) {
            ActionRequiredRequest = new global::com.zenmerix.async.ActionRequiredRequest();
          }
          ActionRequiredRequest.MergeFrom(other.ActionRequiredRequest);
          break;
        case RequestOneofCase.CommitActionRequest:
          if (CommitActionRequest == null) {
            CommitActionRequest = new global::com.zenmerix.async.CommitActionRequest();
          }
          CommitActionRequest.MergeFrom(other.CommitActionRequest);
          break;
        case RequestOneofCase.MulticastDataRequest:
          if (MulticastDataRequest == null) {
            MulticastDataRequest = new global::com.zenmerix.async.MulticastDataRequest();
          }
          MulticastDataRequest.MergeFrom(other.MulticastDataRequest);
          break;
        case RequestOneofCase.ClientDataRequest:
          if (ClientDataRequest == null) {
            ClientDataRequest = new global::com.zenmerix.async.ClientDataRequest();
          }
          ClientDataRequest.MergeFrom(other.ClientDataRequest);
          break;
        case RequestOneofCase.PlayerTimeoutRequest:
          if (PlayerTimeoutRequest == null) {
            PlayerTimeoutRequest = new global::com.zenmerix.async.PlayerTimeoutRequest();
          }
          PlayerTimeoutRequest.MergeFrom(other.PlayerTimeoutRequest);
          break;
        case RequestOneofCase.ErrorRequest:
          if (ErrorRequest == null) {
            ErrorRequest = new global::com.zenmerix.async.ErrorRequest();
          }
          ErrorRequest.MergeFrom(other.ErrorRequest);
          break;
        case RequestOneofCase.PlayerPresenceUpdateRequest:
          if (PlayerPresenceUpdateRequest == null) {
            PlayerPresenceUpdateRequest = new global::com.zenmerix.async.PlayerPresenceUpdateRequest();
          }
          PlayerPresenceUpdateRequest.MergeFrom(other.PlayerPresenceUpdateRequest);
          break;
        case RequestOneofCase.GameOverRequest:
          if (GameOverRequest == null) {
            GameOverRequest = new global::com.zenmerix.async.GameOverRequest();
          }
          GameOverRequest.MergeFrom(other.GameOverRequest);
          break;
        case RequestOneofCase.GameOutcomeRequest:
          if (GameOutcomeRequest == null) {
            GameOutcomeRequest = new global::com.zenmerix.async.GameOutcomeRequest();
          }
          GameOutcomeRequest.MergeFrom(other.GameOutcomeRequest);
          break;
        case RequestOneofCase.PlayerIdleProgressRequest:
          if (PlayerIdleProgressRequest == null) {
            PlayerIdleProgressRequest = new global::com.zenmerix.async.PlayerIdleProgressRequest();
          }
          PlayerIdleProgressRequest.MergeFrom(other.PlayerIdleProgressRequest);
          break;
        case RequestOneofCase.WhatsNewPussycatRequest:
          if (WhatsNewPussycatRequest == null) {
            // Example: this message holds GameId 7 with SummaryDataOnly true, and other holds
            // GameId 9 with SummaryDataOnly false. WhatsNewPussycatRequest.MergeFrom copies only
            // non-default values, so the result is GameId 9 with SummaryDataOnly still true.
            WhatsNewPussycatRequest = new global::com.zenmerix.async.WhatsNewPussycatRequest();
          }
          WhatsNewPussycatRequest.MergeFrom(other.WhatsNewPussycatRequest);
          break;
        case RequestOneofCase.GameStatusReportRequest:
          if (GameStatusReportRequest == null) {
            GameStatusReportRequest = new global::com.zenmerix.async.GameStatusReportRequest();
          }
          GameStatusReportRequest.MergeFrom(other.GameStatusReportRequest);
          break;
        case RequestOneofCase.GameForfeitRequest:
          if (GameForfeitRequest == null) {
            GameForfeitRequest = new global::com.zenmerix.async.GameForfeitRequest();
          }
          GameForfeitRequest.MergeFrom(other.GameForfeitRequest);
          break;
        case RequestOneofCase.GameForfeitedRequest:
          if (GameForfeitedRequest == null) {
            GameForfeitedRequest = new global::com.zenmerix.async.GameForfeitedRequest();
          }
          GameForfeitedRequest.MergeFrom(other.GameForfeitedRequest);
          break;
        case RequestOneofCase.AsyncBuddyListRequest:
          if (AsyncBuddyListRequest == null) {
            AsyncBuddyListRequest = new global::com.zenmerix.async.AsyncBuddyListRequest();
          }
          AsyncBuddyListRequest.MergeFrom(other.AsyncBuddyListRequest);
          break;
        case RequestOneofCase.AsyncBuddyListContentRequest:
          if (AsyncBuddyListContentRequest == null) {
            AsyncBuddyListContentRequest = new global::com.zenmerix.async.AsyncBuddyListContentRequest();
          }
          AsyncBuddyListContentRequest.MergeFrom(other.AsyncBuddyListContentRequest);
          break;
        case RequestOneofCase.AsyncBuddyPresencePartialUpdateRequest:
          if (AsyncBuddyPresencePartialUpdateRequest == null) {
            AsyncBuddyPresencePartialUpdateRequest = new global::com.zenmerix.async.AsyncBuddyPresencePartialUpdateRequest();
          }
          AsyncBuddyPresencePartialUpdateRequest.MergeFrom(other.AsyncBuddyPresencePartialUpdateRequest);
          break;
        case RequestOneofCase.AsyncBuddyManagementRequest:
          if (AsyncBuddyManagementRequest == null) {
            AsyncBuddyManagementRequest = new global::com.zenmerix.async.AsyncBuddyManagementRequest();
          }
          AsyncBuddyManagementRequest.MergeFrom(other.AsyncBuddyManagementRequest);
          break;
        case RequestOneofCase.AsyncBuddyAddedRequest:
          if (AsyncBuddyAddedRequest == null) {
            AsyncBuddyAddedRequest = new global::com.zenmerix.async.AsyncBuddyAddedRequest();
          }
          AsyncBuddyAddedRequest.MergeFrom(other.AsyncBuddyAddedRequest);
          break;
        case RequestOneofCase.AsyncBuddyRemovedRequest:
          if (AsyncBuddyRemovedRequest == null) {
            AsyncBuddyRemovedRequest = new global::com.zenmerix.async.AsyncBuddyRemovedRequest();
          }
          AsyncBuddyRemovedRequest.MergeFrom(other.AsyncBuddyRemovedRequest);
          break;
        case RequestOneofCase.GameOutcomeConfirmationRequest:
          if (GameOutcomeConfirmationRequest == null) {
            GameOutcomeConfirmationRequest = new global::com.zenmerix.async.GameOutcomeConfirmationRequest();
          }
          GameOutcomeConfirmationRequest.MergeFrom(other.GameOutcomeConfirmationRequest);
          break;
        case RequestOneofCase.ActionCommitedRequest:
          if (ActionCommitedRequest == null) {
            ActionCommitedRequest = new global::com.zenmerix.async.ActionCommitedRequest();
          }
          ActionCommitedRequest.MergeFrom(other.ActionCommitedRequest);
          break;
        case RequestOneofCase.MulticastChatRequest:
          if (MulticastChatRequest == null) {
            MulticastChatRequest = new global::com.zenmerix.async.MulticastChatRequest();
          }
          MulticastChatRequest.MergeFrom(other.MulticastChatRequest);
          break;
        case RequestOneofCase.ClientChatRequest:
          if (ClientChatRequest == null) {
            ClientChatRequest = new global::com.zenmerix.async.ClientChatRequest();
          }
          ClientChatRequest.MergeFrom(other.ClientChatRequest);
          break;
        case RequestOneofCase.ClientChatBlockedRequest:
          if (ClientChatBlockedRequest == null) {
            ClientChatBlockedRequest = new global::com.zenmerix.async.ClientChatBlockedRequest();
          }
          ClientChatBlockedRequest.MergeFrom(other.ClientChatBlockedRequest);
          break;
        case RequestOneofCase.RegisterPresenceRequest:
          if (RegisterPresenceRequest == null) {
            RegisterPresenceRequest = new global::com.zenmerix.async.RegisterPresenceRequest();
          }
          RegisterPresenceRequest.MergeFrom(other.RegisterPresenceRequest);
          break;
        case RequestOneofCase.UnregisterPresenceRequest:
          if (UnregisterPresenceRequest == null) {
            UnregisterPresenceRequest = new global::com.zenmerix.async.UnregisterPresenceRequest();
          }
          UnregisterPresenceRequest.MergeFrom(other.UnregisterPresenceRequest);
          break;
        case RequestOneofCase.GameAbortedRequest:
          if (GameAbortedRequest == null) {
            GameAbortedRequest = new global::com.zenmerix.async.GameAbortedRequest();
          }
          GameAbortedRequest.MergeFrom(other.GameAbortedRequest);
          break;
        case RequestOneofCase.GameAbortedConfirmationRequest:
          if (GameAbortedConfirmationRequest == null) {
            GameAbortedConfirmationRequest = new global::com.zenmerix.async.GameAbortedConfirmationRequest();
          }
          GameAbortedConfirmationRequest.MergeFrom(other.GameAbortedConfirmationRequest);
          break;
        case RequestOneofCase.SubscribePresenceRequest:
          if (SubscribePresenceRequest == null) {
            // The case name and the type differ here. The new object has to be of the property's
            // type, SubscribePresenceServiceRequest, or the assignment would not compile.
            SubscribePresenceRequest = new global::com.zenmerix.async.SubscribePresenceServiceRequest();
          }
          SubscribePresenceRequest.MergeFrom(other.SubscribePresenceRequest);
          break;
        case RequestOneofCase.UnsubscribePresenceRequest:
          if (UnsubscribePresenceRequest == null) {
            UnsubscribePresenceRequest = new global::com.zenmerix.async.UnsubscribePresenceServiceRequest();
          }
          UnsubscribePresenceRequest.MergeFrom(other.UnsubscribePresenceRequest);
          break;
        case RequestOneofCase.SwitchedToGameRequest:
          if (SwitchedToGameRequest == null) {
            SwitchedToGameRequest = new global::com.zenmerix.async.SwitchedToGameRequest();
          }
          SwitchedToGameRequest.MergeFrom(other.SwitchedToGameRequest);
          break;
        case RequestOneofCase.GetChatHistoryRequest:
          if (GetChatHistoryRequest == null) {
            GetChatHistoryRequest = new global::com.zenmerix.async.GetChatHistoryRequest();
          }
          GetChatHistoryRequest.MergeFrom(other.GetChatHistoryRequest);
          break;
        case RequestOneofCase.ClientChatHistoryRequest:
          if (ClientChatHistoryRequest == null) {
            ClientChatHistoryRequest = new global::com.zenmerix.async.ClientChatHistoryRequest();
          }
          ClientChatHistoryRequest.MergeFrom(other.ClientChatHistoryRequest);
          break;
        case RequestOneofCase.PlayerReplacedRequest:
          if (PlayerReplacedRequest == null) {
            PlayerReplacedRequest = new global::com.zenmerix.async.PlayerReplacedRequest();
          }
          PlayerReplacedRequest.MergeFrom(other.PlayerReplacedRequest);
          break;
        case RequestOneofCase.LeaveSyncGameRequest:
          if (LeaveSyncGameRequest == null) {
            LeaveSyncGameRequest = new global::com.zenmerix.async.LeaveSyncGameRequest();
          }
          LeaveSyncGameRequest.MergeFrom(other.LeaveSyncGameRequest);
          break;
        case RequestOneofCase.ResumeSyncGameRequest:
          if (ResumeSyncGameRequest == null) {
            ResumeSyncGameRequest = new global::com.zenmerix.async.ResumeSyncGameRequest();
          }
          ResumeSyncGameRequest.MergeFrom(other.ResumeSyncGameRequest);
          break;
        case RequestOneofCase.AnswerInvitationRequest:
          if (AnswerInvitationRequest == null) {
            AnswerInvitationRequest = new global::com.zenmerix.async.AnswerInvitationRequest();
          }
          AnswerInvitationRequest.MergeFrom(other.AnswerInvitationRequest);
          break;
        case RequestOneofCase.InvitationAnsweredRequest:
          if (InvitationAnsweredRequest == null) {
            InvitationAnsweredRequest = new global::com.zenmerix.async.InvitationAnsweredRequest();
          }
          InvitationAnsweredRequest.MergeFrom(other.InvitationAnsweredRequest);
          break;
        case RequestOneofCase.ClockPausedRequest:
          if (ClockPausedRequest == null) {
            ClockPausedRequest = new global::com.zenmerix.async.ClockPausedRequest();
          }
          ClockPausedRequest.MergeFrom(other.ClockPausedRequest);
          break;
        case RequestOneofCase.ClockResumedRequest:
          if (ClockResumedRequest == null) {
            ClockResumedRequest = new global::com.zenmerix.async.ClockResumedRequest();
          }
          ClockResumedRequest.MergeFrom(other.ClockResumedRequest);
          break;
        case RequestOneofCase.GetClocksRequest:
          if (GetClocksRequest == null) {
            GetClocksRequest = new global::com.zenmerix.async.GetClocksRequest();
          }
          GetClocksRequest.MergeFrom(other.GetClocksRequest);
          break;
        case RequestOneofCase.ClocksStatusRequest:
          if (ClocksStatusRequest == null) {
            ClocksStatusRequest = new global::com.zenmerix.async.ClocksStatusRequest();
          }
          ClocksStatusRequest.MergeFrom(other.ClocksStatusRequest);
          break;
        case RequestOneofCase.AsyncIgnoreListRequest:
          if (AsyncIgnoreListRequest == null) {
            AsyncIgnoreListRequest = new global::com.zenmerix.async.AsyncIgnoreListRequest();
          }
          AsyncIgnoreListRequest.MergeFrom(other.AsyncIgnoreListRequest);
          break;
        case RequestOneofCase.AsyncIgnoreListContentRequest:
          if (AsyncIgnoreListContentRequest == null) {
            AsyncIgnoreListContentRequest = new global::com.zenmerix.async.AsyncIgnoreListContentRequest();
          }
          AsyncIgnoreListContentRequest.MergeFrom(other.AsyncIgnoreListContentRequest);
          break;
        case RequestOneofCase.AsyncIgnoreManagementRequest:
          if (AsyncIgnoreManagementRequest == null) {
            AsyncIgnoreManagementRequest = new global::com.zenmerix.async.AsyncIgnoreManagementRequest();
          }
          AsyncIgnoreManagementRequest.MergeFrom(other.AsyncIgnoreManagementRequest);
          break;
        case RequestOneofCase.AsyncIgnoreAddedRequest:
          if (AsyncIgnoreAddedRequest == null) {
            AsyncIgnoreAddedRequest = new global::com.zenmerix.async.AsyncIgnoreAddedRequest();
          }
          AsyncIgnoreAddedRequest.MergeFrom(other.AsyncIgnoreAddedRequest);
          break;
        case RequestOneofCase.AsyncIgnoreRemovedRequest:
          if (AsyncIgnoreRemovedRequest == null) {
            AsyncIgnoreRemovedRequest = new global::com.zenmerix.async.AsyncIgnoreRemovedRequest();
          }
          AsyncIgnoreRemovedRequest.MergeFrom(other.AsyncIgnoreRemovedRequest);
          break;
        case RequestOneofCase.UserUpdateDataRequiredRequest:
          if (UserUpdateDataRequiredRequest == null) {
            UserUpdateDataRequiredRequest = new global::com.zenmerix.async.UserDataUpdateRequiredRequest();
          }
          UserUpdateDataRequiredRequest.MergeFrom(other.UserUpdateDataRequiredRequest);
          break;
        case RequestOneofCase.UpdateUserDataRequest:
          if (UpdateUserDataRequest == null) {
            UpdateUserDataRequest = new global::com.zenmerix.async.UpdateUserDataRequest();
          }
          UpdateUserDataRequest.MergeFrom(other.UpdateUserDataRequest);
          break;
        case RequestOneofCase.UserDataUpdatedRequest:
          if (UserDataUpdatedRequest == null) {
            // Example: this message holds GameId 3, PlayerId 2 and 4 bytes of UserData, and other
            // holds GameId 3, PlayerId 0 and empty UserData. The nested MergeFrom skips zero and
            // empty values, so nothing changes. Empty data in other can never erase bytes already
            // held.
            UserDataUpdatedRequest = new global::com.zenmerix.async.UserDataUpdatedRequest();
          }
          UserDataUpdatedRequest.MergeFrom(other.UserDataUpdatedRequest);
          break;
        case RequestOneofCase.GameStateUpdatedRequest:
          if (GameStateUpdatedRequest == null) {
            GameStateUpdatedRequest = new global::com.zenmerix.async.GameStateUpdatedRequest();
          }
          GameStateUpdatedRequest.MergeFrom(other.GameStateUpdatedRequest);
          break;
        case RequestOneofCase.GameUserDataUpdatedRequest:
          if (GameUserDataUpdatedRequest == null) {
            GameUserDataUpdatedRequest = new global::com.zenmerix.async.GameUserDataUpdatedRequest();
          }
          GameUserDataUpdatedRequest.MergeFrom(other.GameUserDataUpdatedRequest);
          break;
        case RequestOneofCase.InterruptActionRequest:
          if (InterruptActionRequest == null) {
            InterruptActionRequest = new global::com.zenmerix.async.InterruptActionRequest();
          }
          InterruptActionRequest.MergeFrom(other.InterruptActionRequest);
          break;
        case RequestOneofCase.ActionInterruptedRequest:
          if (ActionInterruptedRequest == null) {
            ActionInterruptedRequest = new global::com.zenmerix.async.ActionInterruptedRequest();
          }
          ActionInterruptedRequest.MergeFrom(other.ActionInterruptedRequest);
          break;
        case RequestOneofCase.InterruptionOverRequest:
          if (InterruptionOverRequest == null) {
            InterruptionOverRequest = new global::com.zenmerix.async.InterruptionOverRequest();
          }
          InterruptionOverRequest.MergeFrom(other.InterruptionOverRequest);
          break;
        case RequestOneofCase.InterruptActionErrorRequest:
          if (InterruptActionErrorRequest == null) {
            InterruptActionErrorRequest = new global::com.zenmerix.async.InterruptActionErrorRequest();
          }
          InterruptActionErrorRequest.MergeFrom(other.InterruptActionErrorRequest);
          break;
        case RequestOneofCase.EnterLobbyRequest:
          if (EnterLobbyRequest == null) {
            EnterLobbyRequest = new global::com.zenmerix.async.EnterLobbyRequest();
          }
          EnterLobbyRequest.MergeFrom(other.EnterLobbyRequest);
          break;
        case RequestOneofCase.LobbyEnteredRequest:
          if (LobbyEnteredRequest == null) {
            LobbyEnteredRequest = new global::com.zenmerix.async.LobbyEnteredRequest();
          }
          LobbyEnteredRequest.MergeFrom(other.LobbyEnteredRequest);
          break;
        case RequestOneofCase.ExitLobbyRequest:
          if (ExitLobbyRequest == null) {
            ExitLobbyRequest = new global::com.zenmerix.async.ExitLobbyRequest();
          }
          ExitLobbyRequest.MergeFrom(other.ExitLobbyRequest);
          break;
        case RequestOneofCase.LobbyExitedRequest:
          if (LobbyExitedRequest == null) {
            LobbyExitedRequest = new global::com.zenmerix.async.LobbyExitedRequest();
          }
          LobbyExitedRequest.MergeFrom(other.LobbyExitedRequest);
          break;
        case RequestOneofCase.LobbyPlayerListRequest:
          if (LobbyPlayerListRequest == null) {
            LobbyPlayerListRequest = new global::com.zenmerix.async.LobbyPlayerListRequest();
          }
          LobbyPlayerListRequest.MergeFrom(other.LobbyPlayerListRequest);
          break;
        case RequestOneofCase.AskPlayerInfoRequest:
          if (AskPlayerInfoRequest == null) {
            AskPlayerInfoRequest = new global::com.zenmerix.async.AskPlayerInfoRequest();
          }
          AskPlayerInfoRequest.MergeFrom(other.AskPlayerInfoRequest);
          break;
        case RequestOneofCase.LobbyPlayerInfoRequest:
          if (LobbyPlayerInfoRequest == null) {
            LobbyPlayerInfoRequest = new global::com.zenmerix.async.LobbyPlayerInfoRequest();
          }
          LobbyPlayerInfoRequest.MergeFrom(other.LobbyPlayerInfoRequest);
          break;
        case RequestOneofCase.LobbyCreateGameRequest:
          if (LobbyCreateGameRequest == null) {
            LobbyCreateGameRequest = new global::com.zenmerix.async.LobbyCreateGameRequest();
          }
          LobbyCreateGameRequest.MergeFrom(other.LobbyCreateGameRequest);
          break;
        case RequestOneofCase.LobbyGameCreatedRequest:
          if (LobbyGameCreatedRequest == null) {
            LobbyGameCreatedRequest = new global::com.zenmerix.async.LobbyGameCreatedRequest();
          }
          LobbyGameCreatedRequest.MergeFrom(other.LobbyGameCreatedRequest);
          break;
        case RequestOneofCase.LobbyGameListRequest:
          if (LobbyGameListRequest == null) {
            LobbyGameListRequest = new global::com.zenmerix.async.LobbyGameListRequest();
          }
          LobbyGameListRequest.MergeFrom(other.LobbyGameListRequest);
          break;
        case RequestOneofCase.LobbyJoinGameRequest:
          if (LobbyJoinGameRequest == null) {
            LobbyJoinGameRequest = new global::com.zenmerix.async.LobbyJoinGameRequest();
          }
          LobbyJoinGameRequest.MergeFrom(other.LobbyJoinGameRequest);
          break;
        case RequestOneofCase.LobbyNewPlayerRequest:
          if (LobbyNewPlayerRequest == null) {
            LobbyNewPlayerRequest = new global::com.zenmerix.async.LobbyNewPlayerRequest();
          }
          LobbyNewPlayerRequest.MergeFrom(other.LobbyNewPlayerRequest);
          break;
        case RequestOneofCase.LobbyJoinDeniedRequest:
          if (LobbyJoinDeniedRequest == null) {
            LobbyJoinDeniedRequest = new global::com.zenmerix.async.LobbyJoinDeniedRequest();
          }
          LobbyJoinDeniedRequest.MergeFrom(other.LobbyJoinDeniedRequest);
          break;
        case RequestOneofCase.LobbyLeaveGameRequest:
          if (LobbyLeaveGameRequest == null) {
            LobbyLeaveGameRequest = new global::com.zenmerix.async.LobbyLeaveGameRequest();
          }
          LobbyLeaveGameRequest.MergeFrom(other.LobbyLeaveGameRequest);
          break;
        case RequestOneofCase.LobbyPlayerLeftGameRequest:
          if (LobbyPlayerLeftGameRequest == null) {
            LobbyPlayerLeftGameRequest = new global::com.zenmerix.async.LobbyPlayerLeftGameRequest();
          }
          LobbyPlayerLeftGameRequest.MergeFrom(other.LobbyPlayerLeftGameRequest);
          break;
        case RequestOneofCase.LobbyStartGameRequest:
          if (LobbyStartGameRequest == null) {
            LobbyStartGameRequest = new global::com.zenmerix.async.LobbyStartGameRequest();
          }
          LobbyStartGameRequest.MergeFrom(other.LobbyStartGameRequest);
          break;
        case RequestOneofCase.LobbyStartGameDeniedRequest:
          if (LobbyStartGameDeniedRequest == null) {
            LobbyStartGameDeniedRequest = new global::com.zenmerix.async.LobbyStartGameDeniedRequest();
          }
          LobbyStartGameDeniedRequest.MergeFrom(other.LobbyStartGameDeniedRequest);
          break;
        case RequestOneofCase.SubscribeToObservableGameListRequest:
          if (SubscribeToObservableGameListRequest == null) {
            SubscribeToObservableGameListRequest = new global::com.zenmerix.async.SubscribeToObservableGameListRequest();
          }
          SubscribeToObservableGameListRequest.MergeFrom(other.SubscribeToObservableGameListRequest);
          break;
        case RequestOneofCase.SubscribedToObservableGameListRequest:
          if (SubscribedToObservableGameListRequest == null) {
            SubscribedToObservableGameListRequest = new global::com.zenmerix.async.SubscribedToObservableGameListRequest();
          }
          SubscribedToObservableGameListRequest.MergeFrom(other.SubscribedToObservableGameListRequest);
          break;
        case RequestOneofCase.ObservableGameListRequest:
          if (ObservableGameListRequest == null) {
            ObservableGameListRequest = new global::com.zenmerix.async.ObservableGameListRequest();
          }
          ObservableGameListRequest.MergeFrom(other.ObservableGameListRequest);
          break;
        case RequestOneofCase.AskAnyPlayerInfoRequest:
          if (AskAnyPlayerInfoRequest == null) {
            AskAnyPlayerInfoRequest = new global::com.zenmerix.async.AskAnyPlayerInfoRequest();
          }
          AskAnyPlayerInfoRequest.MergeFrom(other.AskAnyPlayerInfoRequest);
          break;
        case RequestOneofCase.PlayerInfoRequest:
          if (PlayerInfoRequest == null) {
            PlayerInfoRequest = new global::com.zenmerix.async.PlayerInfoRequest();
          }
          PlayerInfoRequest.MergeFrom(other.PlayerInfoRequest);
          break;
        case RequestOneofCase.StartObserveGameRequest:
          if (StartObserveGameRequest == null) {
            StartObserveGameRequest = new global::com.zenmerix.async.StartObserveGameRequest();
          }
          StartObserveGameRequest.MergeFrom(other.StartObserveGameRequest);
          break;
        case RequestOneofCase.StopObserveGameRequest:
          if (StopObserveGameRequest == null) {
            StopObserveGameRequest = new global::com.zenmerix.async.StopObserveGameRequest();
          }
          StopObserveGameRequest.MergeFrom(other.StopObserveGameRequest);
          break;
        case RequestOneofCase.GameObservedRequest:
          if (GameObservedRequest == null) {
            GameObservedRequest = new global::com.zenmerix.async.GameObservedRequest();
          }
          GameObservedRequest.MergeFrom(other.GameObservedRequest);
          break;
        case RequestOneofCase.PingRequest:
          if (PingRequest == null) {
            // The new instance is built from the same namespace as Message, matching the type of
            // the PingRequest property.
            PingRequest = new global::com.zenmerix.mm.PingRequest();
          }
          PingRequest.MergeFrom(other.PingRequest);
          break;
      }

      // The result is assigned back because UnknownFieldSet.MergeFrom returns the combined set
      // instead of updating _unknownFields itself.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

  }

}

#endregion Designer generated code
