/*
 * Holds one request message with a 64-bit game id, an accept flag and an opaque byte payload, and
 * converts it to and from the protobuf binary wire format. Parsing goes through the static Parser,
 * which builds an empty instance and hands the input to MergeFrom(CodedInputStream); writing
 * relies on CalculateSize and WriteTo skipping exactly the same fields. Each field follows proto3
 * default rules: zero, false and an empty ByteString are never written, hashed or merged over an
 * existing value. Tags the reader does not recognise are kept in _unknownFields, so they survive
 * Clone, MergeFrom and WriteTo.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AnswerInvitationRequest : pb::IMessage<AnswerInvitationRequest> {
    /// <summary>
    /// The factory creates a fresh empty message for every parse, so parsed instances never share
    /// field state.
    /// </summary>
    private static readonly pb::MessageParser<AnswerInvitationRequest> _parser = new pb::MessageParser<AnswerInvitationRequest>(() => new AnswerInvitationRequest());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in, which is why every member below
    /// checks it before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AnswerInvitationRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 77 selects this message's entry in the AsyncReflection descriptor list, so it must
      // stay in step with that list's order.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[77]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AnswerInvitationRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AnswerInvitationRequest(AnswerInvitationRequest other) : this() {
      gameId_ = other.gameId_;
      accept_ = other.accept_;
      userData_ = other.userData_;
      // ByteString is immutable, so sharing userData_ is enough, while the unknown-field set goes
      // through UnknownFieldSet.Clone instead of plain assignment.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AnswerInvitationRequest Clone() {
      return new AnswerInvitationRequest(this);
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

    /// <summary>Field number for the "user_data" field.</summary>
    public const int UserDataFieldNumber = 3;
    private pb::ByteString userData_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString UserData {
      get { return userData_; }
      set {
        // Null is rejected here, so userData_ is never null and UserData.Length is read elsewhere
        // without a check; assign ByteString.Empty to clear it.
        userData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AnswerInvitationRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AnswerInvitationRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if (Accept != other.Accept) return false;
      // ByteString compares by content, so two requests holding equal bytes in separate buffers
      // are equal.
      if (UserData != other.UserData) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Default values add nothing to the hash, matching Equals: a request with GameId 0 hashes
      // the same as one that never set it.
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (Accept != false) hash ^= Accept.GetHashCode();
      if (UserData.Length != 0) hash ^= UserData.GetHashCode();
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
        // A tag is the field number shifted left three bits plus the wire type: game_id is
        // (1<<3)|0 = 8, accept (2<<3)|0 = 16, user_data (3<<3)|2 = 26.
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      if (Accept != false) {
        output.WriteRawTag(16);
        output.WriteBool(Accept);
      }
      if (UserData.Length != 0) {
        output.WriteRawTag(26);
        output.WriteBytes(UserData);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameId != 0L) {
        // GameId 300 needs nine bits, so its varint takes two bytes and this adds 1 + 2 = 3; any
        // negative id takes ten varint bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      if (Accept != false) {
        // One byte for tag 16 and one for the bool, which always encodes as a single varint byte.
        size += 1 + 1;
      }
      if (UserData.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(UserData);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AnswerInvitationRequest other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging a request whose Accept is false can never
      // reset a true Accept here.
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      if (other.Accept != false) {
        Accept = other.Accept;
      }
      if (other.UserData.Length != 0) {
        UserData = other.UserData;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are its wire type, and type 4 closes a group, handing control
      // back to the enclosing reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unmatched tags, including a known field number sent with another wire type such as 9
            // for game_id, are stored rather than dropped.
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
            // When a field appears more than once in the input, the last occurrence wins.
            UserData = input.ReadBytes();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
