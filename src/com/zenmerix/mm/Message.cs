#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.mm {

  #region Messages
  public sealed partial class Message : pb::IMessage<Message> {
    /// <summary>
    /// The debugger attribute makes the debugger step over this method by default when "Just My
    /// Code" is on, so stepping does not walk through the long chain of checks below.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and every part is folded in with XOR, so the order of the checks does
      // not change the result. Two parts with the same hash would cancel each other out, because x
      // ^ x is 0.
      int hash = 1;
      // The request number is mixed in only when it is non-zero, so a message that leaves it at
      // its default gets the same hash as one that never set it. This matches proto3, where zero
      // is the unset value.
      if (RequestNumber != 0) hash ^= RequestNumber.GetHashCode();
      // Each of these lines compares requestCase_ with one case of the oneof. requestCase_ holds a
      // single value, so at most one line matches and only the active request's hash is mixed in.
      // The accessor of an inactive member is never read. A member's hash comes from its own
      // message's GetHashCode, which protobuf message classes base on their field contents. A new
      // case added to the oneof needs its own line here, or its content would have no effect on
      // the hash.
      if (requestCase_ == RequestOneofCase.PingRequest) hash ^= PingRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncAuthRequest) hash ^= AsyncAuthRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncDisconnectRequest) hash ^= AsyncDisconnectRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.GameCreatedRequest) hash ^= GameCreatedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.EngageGameWithFriendsRequest) hash ^= EngageGameWithFriendsRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncConnectedRequest) hash ^= AsyncConnectedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncConnectionErrorRequest) hash ^= AsyncConnectionErrorRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AskServerStatisticsRequest) hash ^= AskServerStatisticsRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.ServerStatisticsRequest) hash ^= ServerStatisticsRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncUnlinkDeviceRequest) hash ^= AsyncUnlinkDeviceRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncDeviceUnlinkedRequest) hash ^= AsyncDeviceUnlinkedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.ActionRequiredRequest) hash ^= ActionRequiredRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.CommitActionRequest) hash ^= CommitActionRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.MulticastDataRequest) hash ^= MulticastDataRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.ClientDataRequest) hash ^= ClientDataRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.PlayerTimeoutRequest) hash ^= PlayerTimeoutRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.ErrorRequest) hash ^= ErrorRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.PlayerPresenceUpdateRequest) hash ^= PlayerPresenceUpdateRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.GameOverRequest) hash ^= GameOverRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.GameOutcomeRequest) hash ^= GameOutcomeRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.PlayerIdleProgressRequest) hash ^= PlayerIdleProgressRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.WhatsNewPussycatRequest) hash ^= WhatsNewPussycatRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.GameStatusReportRequest) hash ^= GameStatusReportRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.GameForfeitRequest) hash ^= GameForfeitRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.GameForfeitedRequest) hash ^= GameForfeitedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncBuddyListRequest) hash ^= AsyncBuddyListRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncBuddyListContentRequest) hash ^= AsyncBuddyListContentRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncBuddyPresencePartialUpdateRequest) hash ^= AsyncBuddyPresencePartialUpdateRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncBuddyManagementRequest) hash ^= AsyncBuddyManagementRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncBuddyAddedRequest) hash ^= AsyncBuddyAddedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncBuddyRemovedRequest) hash ^= AsyncBuddyRemovedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.GameOutcomeConfirmationRequest) hash ^= GameOutcomeConfirmationRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.ActionCommitedRequest) hash ^= ActionCommitedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.MulticastChatRequest) hash ^= MulticastChatRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.ClientChatRequest) hash ^= ClientChatRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.ClientChatBlockedRequest) hash ^= ClientChatBlockedRequest.GetHashCode();
      // The presence, game and clock cases below follow the same rule as above. Only the member
      // that matches requestCase_ counts, and its hash is mixed in once.
      if (requestCase_ == RequestOneofCase.RegisterPresenceRequest) hash ^= RegisterPresenceRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.UnregisterPresenceRequest) hash ^= UnregisterPresenceRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.GameAbortedRequest) hash ^= GameAbortedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.GameAbortedConfirmationRequest) hash ^= GameAbortedConfirmationRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.SubscribePresenceRequest) hash ^= SubscribePresenceRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.UnsubscribePresenceRequest) hash ^= UnsubscribePresenceRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.SwitchedToGameRequest) hash ^= SwitchedToGameRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.GetChatHistoryRequest) hash ^= GetChatHistoryRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.ClientChatHistoryRequest) hash ^= ClientChatHistoryRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.PlayerReplacedRequest) hash ^= PlayerReplacedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.LeaveSyncGameRequest) hash ^= LeaveSyncGameRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.ResumeSyncGameRequest) hash ^= ResumeSyncGameRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AnswerInvitationRequest) hash ^= AnswerInvitationRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.InvitationAnsweredRequest) hash ^= InvitationAnsweredRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.ClockPausedRequest) hash ^= ClockPausedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.ClockResumedRequest) hash ^= ClockResumedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.GetClocksRequest) hash ^= GetClocksRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.ClocksStatusRequest) hash ^= ClocksStatusRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncIgnoreListRequest) hash ^= AsyncIgnoreListRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncIgnoreListContentRequest) hash ^= AsyncIgnoreListContentRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncIgnoreManagementRequest) hash ^= AsyncIgnoreManagementRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncIgnoreAddedRequest) hash ^= AsyncIgnoreAddedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AsyncIgnoreRemovedRequest) hash ^= AsyncIgnoreRemovedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.UserUpdateDataRequiredRequest) hash ^= UserUpdateDataRequiredRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.UpdateUserDataRequest) hash ^= UpdateUserDataRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.UserDataUpdatedRequest) hash ^= UserDataUpdatedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.GameStateUpdatedRequest) hash ^= GameStateUpdatedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.GameUserDataUpdatedRequest) hash ^= GameUserDataUpdatedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.InterruptActionRequest) hash ^= InterruptActionRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.ActionInterruptedRequest) hash ^= ActionInterruptedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.InterruptionOverRequest) hash ^= InterruptionOverRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.InterruptActionErrorRequest) hash ^= InterruptActionErrorRequest.GetHashCode();
      // The lobby cases follow the same pattern. Two messages that carry equal lobby payloads
      // under the same case give equal hashes here, no matter what the other accessors would
      // return.
      if (requestCase_ == RequestOneofCase.EnterLobbyRequest) hash ^= EnterLobbyRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.LobbyEnteredRequest) hash ^= LobbyEnteredRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.ExitLobbyRequest) hash ^= ExitLobbyRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.LobbyExitedRequest) hash ^= LobbyExitedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.LobbyPlayerListRequest) hash ^= LobbyPlayerListRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AskPlayerInfoRequest) hash ^= AskPlayerInfoRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.LobbyPlayerInfoRequest) hash ^= LobbyPlayerInfoRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.LobbyCreateGameRequest) hash ^= LobbyCreateGameRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.LobbyGameCreatedRequest) hash ^= LobbyGameCreatedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.LobbyGameListRequest) hash ^= LobbyGameListRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.LobbyJoinGameRequest) hash ^= LobbyJoinGameRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.LobbyNewPlayerRequest) hash ^= LobbyNewPlayerRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.LobbyJoinDeniedRequest) hash ^= LobbyJoinDeniedRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.LobbyLeaveGameRequest) hash ^= LobbyLeaveGameRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.LobbyPlayerLeftGameRequest) hash ^= LobbyPlayerLeftGameRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.LobbyStartGameRequest) hash ^= LobbyStartGameRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.LobbyStartGameDeniedRequest) hash ^= LobbyStartGameDeniedRequest.GetHashCode();
      // The observable-list, player-info and observe-game cases close the chain. After this point
      // no request content is read, only the case marker and the unknown fields.
      if (requestCase_ == RequestOneofCase.SubscribeToObservableGameListRequest) hash ^= SubscribeToObservableGameListRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.SubscribedToObservableGameListRequest) hash ^= SubscribedToObservableGameListRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.ObservableGameListRequest) hash ^= ObservableGameListRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.AskAnyPlayerInfoRequest) hash ^= AskAnyPlayerInfoRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.PlayerInfoRequest) hash ^= PlayerInfoRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.StartObserveGameRequest) hash ^= StartObserveGameRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.StopObserveGameRequest) hash ^= StopObserveGameRequest.GetHashCode();
      if (requestCase_ == RequestOneofCase.GameObservedRequest) hash ^= GameObservedRequest.GetHashCode();
      // The case value itself is cast to int and mixed in. This keeps the case in the hash even
      // when two payloads of different types hash alike. For example, a message with no request
      // set and a request number of 0 ends up with 1 ^ (int)requestCase_ before the unknown fields
      // are added.
      hash ^= (int) requestCase_;
      // _unknownFields stays null when parsing kept no unrecognised fields, so it is skipped
      // rather than dereferenced. When it is present, its hash also depends on the preserved field
      // data, so two messages differing only in unknown fields can hash differently.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      // The message is mutable, so its hash changes whenever any field read above changes. A
      // message used as a dictionary key or stored in a hash set should not be changed while it is
      // stored there, or lookups will miss it.
      return hash;
    }

    /// <summary>
    /// Same debugger attribute as on GetHashCode, so stepping passes over the call into the
    /// formatter.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // ToDiagnosticString writes the message as protobuf JSON and is intended for logs and
      // debugging, not for sending data. Field names come out in lowerCamelCase, and only the
      // active request member appears, because the others are unset. The formatter does the work,
      // so the text changes with its default settings, and this output should not be parsed back
      // as a stable format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }
  }

  #endregion

}

#endregion Designer generated code
