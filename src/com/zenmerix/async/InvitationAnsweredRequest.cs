/*
 * Encodes a message holding a 64-bit game id, an accept flag and an optional nested Player, to and
 * from protobuf wire bytes. The scalars follow the rule that a default value is treated as absent.
 * The Player field instead uses null to mean absent, so it is written, hashed and merged only when
 * set. Both reading and merging fold incoming Player data into any existing instance rather than
 * replacing it, creating one first when needed. Unrecognised tags are kept in _unknownFields and
 * re-emitted by WriteTo.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class InvitationAnsweredRequest : pb::IMessage<InvitationAnsweredRequest> {
    private static readonly pb::MessageParser<InvitationAnsweredRequest> _parser = new pb::MessageParser<InvitationAnsweredRequest>(() => new InvitationAnsweredRequest());
    /// <summary>
    /// Null until unknown data is read or merged; every use checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<InvitationAnsweredRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Fetched by position from AsyncReflection's descriptor, so it depends on the order of
      // message types recorded there.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[78]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InvitationAnsweredRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InvitationAnsweredRequest(InvitationAnsweredRequest other) : this() {
      gameId_ = other.gameId_;
      accept_ = other.accept_;
      // The copy holds whatever Player.Clone returns instead of the source's reference, and stays
      // null when the source has no invitee.
      invitee_ = other.invitee_ != null ? other.invitee_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InvitationAnsweredRequest Clone() {
      return new InvitationAnsweredRequest(this);
    }

    /// <summary>Field number for the "game_id" field.</summary>
    public const int GameIdFieldNumber = 1;
    private long gameId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long GameId {
      get { return gameId_; }
      set {
        gameId_ = value;
      }
    }

    /// <summary>Field number for the "accept" field.</summary>
    public const int AcceptFieldNumber = 2;
    private bool accept_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Accept {
      get { return accept_; }
      set {
        accept_ = value;
      }
    }

    /// <summary>Field number for the "invitee" field.</summary>
    public const int InviteeFieldNumber = 3;
    /// <summary>
    /// Null means the field is absent; the setter accepts null, which is how the field is cleared.
    /// </summary>
    private global::com.zenmerix.Player invitee_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.Player Invitee {
      get { return invitee_; }
      set {
        invitee_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as InvitationAnsweredRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(InvitationAnsweredRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if (Accept != other.Accept) return false;
      // object.Equals handles null on either side and otherwise defers to Player's own Equals.
      if (!object.Equals(Invitee, other.Invitee)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (Accept != false) hash ^= Accept.GetHashCode();
      // Tested on the field so that a missing invitee adds nothing to the hash.
      if (invitee_ != null) hash ^= Invitee.GetHashCode();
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
      if (GameId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      if (Accept != false) {
        output.WriteRawTag(16);
        output.WriteBool(Accept);
      }
      if (invitee_ != null) {
        // Tag 26 is field 3 with wire type 2 (3<<3|2), so the nested message is written as a
        // length prefix followed by its bytes.
        output.WriteRawTag(26);
        output.WriteMessage(Invitee);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      if (Accept != false) {
        // One tag byte plus one byte for the bool.
        size += 1 + 1;
      }
      if (invitee_ != null) {
        // ComputeMessageSize covers the length prefix plus the size Player reports for itself.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Invitee);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(InvitationAnsweredRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      // False never overwrites, so a merge cannot turn an Accept that is already true back to
      // false.
      if (other.Accept != false) {
        Accept = other.Accept;
      }
      if (other.invitee_ != null) {
        // An empty Player is created first, so the merge below always has a target.
        if (invitee_ == null) {
          Invitee = new global::com.zenmerix.Player();
        }
        // Fields are merged into the existing Player rather than replacing it, so any of its
        // fields that other leaves unset are kept.
        Invitee.MergeFrom(other.Invitee);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are preserved so that WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          case 16: {
            Accept = input.ReadBool();
            break;
          }
          case 26: {
            // As in merging, a field 3 that appears more than once on the wire combines into one
            // Player instead of the last occurrence winning.
            if (invitee_ == null) {
              Invitee = new global::com.zenmerix.Player();
            }
            input.ReadMessage(Invitee);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
