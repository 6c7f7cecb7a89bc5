/*
 * Carries two optional sub-messages, a GameDetails and a leaving Player, and converts them to and
 * from the protobuf wire format. Unrecognized fields are preserved. Field 1 (game) is always
 * written before field 2 (leaving player), but reading accepts them in any order and any number of
 * times. A null field means absent: it is skipped on output and ignored in a merge. Equality,
 * hashing, size and serialization all check the same two fields plus _unknownFields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class LobbyPlayerLeftGameRequest : pb::IMessage<LobbyPlayerLeftGameRequest> {
    /// <summary>
    /// The shared parser creates a new empty instance for each parse, so results never alias each
    /// other.
    /// </summary>
    private static readonly pb::MessageParser<LobbyPlayerLeftGameRequest> _parser = new pb::MessageParser<LobbyPlayerLeftGameRequest>(() => new LobbyPlayerLeftGameRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LobbyPlayerLeftGameRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Returns entry 71 of AsyncReflection's message list, which reflection and JSON formatting
      // use for this type.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[71]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyPlayerLeftGameRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyPlayerLeftGameRequest(LobbyPlayerLeftGameRequest other) : this() {
      // Both sub-messages are deep-cloned separately, so the copy and the original can be changed
      // independently. Null fields stay null.
      game_ = other.game_ != null ? other.game_.Clone() : null;
      leavingPlayer_ = other.leavingPlayer_ != null ? other.leavingPlayer_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyPlayerLeftGameRequest Clone() {
      return new LobbyPlayerLeftGameRequest(this);
    }

    /// <summary>Field number for the "game" field.</summary>
    public const int GameFieldNumber = 1;
    private global::com.zenmerix.async.GameDetails game_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameDetails Game {
      get { return game_; }
      set {
        // Setting null is allowed and removes the field from the output.
        game_ = value;
      }
    }

    /// <summary>Field number for the "leaving_player" field.</summary>
    public const int LeavingPlayerFieldNumber = 2;
    private global::com.zenmerix.Player leavingPlayer_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.Player LeavingPlayer {
      get { return leavingPlayer_; }
      set {
        leavingPlayer_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LobbyPlayerLeftGameRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LobbyPlayerLeftGameRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in order and the method returns false at the first mismatch.
      // object.Equals makes two absent fields count as equal.
      if (!object.Equals(Game, other.Game)) return false;
      if (!object.Equals(LeavingPlayer, other.LeavingPlayer)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only present fields take part in the XOR. A message with both fields null and no unknown
      // fields hashes to 1.
      if (game_ != null) hash ^= Game.GetHashCode();
      if (leavingPlayer_ != null) hash ^= LeavingPlayer.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (game_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Game);
      }
      if (leavingPlayer_ != null) {
        // Tag 18 is field 2 with wire type 2 (2 << 3 | 2 = 18), the length-prefixed form for an
        // embedded message.
        output.WriteRawTag(18);
        output.WriteMessage(LeavingPlayer);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (game_ != null) {
        // Each present field costs one tag byte, plus the message length prefix and body that
        // ComputeMessageSize returns. One tag byte is enough because field numbers up to 15 encode
        // in a single byte.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Game);
      }
      if (leavingPlayer_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LeavingPlayer);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LobbyPlayerLeftGameRequest other) {
      if (other == null) {
        return;
      }
      // A present source sub-message is merged into the target's own sub-message, so target fields
      // the source leaves unset survive. A null source field leaves the target's field untouched.
      if (other.game_ != null) {
        if (game_ == null) {
          Game = new global::com.zenmerix.async.GameDetails();
        }
        Game.MergeFrom(other.Game);
      }
      if (other.leavingPlayer_ != null) {
        if (leavingPlayer_ == null) {
          LeavingPlayer = new global::com.zenmerix.Player();
        }
        LeavingPlayer.MergeFrom(other.LeavingPlayer);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag give the wire type. Type 4 is an end-group marker, which
      // closes this message.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // An existing Game is reused so that repeated occurrences of field 1 merge together. A
            // new one is created only on first sight.
            if (game_ == null) {
              Game = new global::com.zenmerix.async.GameDetails();
            }
            input.ReadMessage(Game);
            break;
          }
          case 18: {
            // Field 2 follows the same reuse rule: repeats merge into one LeavingPlayer.
            if (leavingPlayer_ == null) {
              LeavingPlayer = new global::com.zenmerix.Player();
            }
            input.ReadMessage(LeavingPlayer);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
