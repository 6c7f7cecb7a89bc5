/*
 * Holds one request message carrying a single 32-bit player id and converts it to and from the
 * protobuf binary wire format. The static Parser creates an empty instance and fills it through
 * MergeFrom(CodedInputStream), while CalculateSize and WriteTo must agree on whether the id is
 * emitted. A player id of 0 counts as unset: it is not written, hashed or merged. Unrecognised
 * tags are kept in _unknownFields so a round trip through this class preserves them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AskAnyPlayerInfoRequest : pb::IMessage<AskAnyPlayerInfoRequest> {
    /// <summary>
    /// Each parse gets its own new instance from this factory.
    /// </summary>
    private static readonly pb::MessageParser<AskAnyPlayerInfoRequest> _parser = new pb::MessageParser<AskAnyPlayerInfoRequest>(() => new AskAnyPlayerInfoRequest());
    /// <summary>
    /// Null until an unknown field arrives, so every use below is guarded.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AskAnyPlayerInfoRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 61 picks this message from the AsyncReflection descriptor list; the position has to
      // match that list.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[61]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AskAnyPlayerInfoRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AskAnyPlayerInfoRequest(AskAnyPlayerInfoRequest other) : this() {
      playerId_ = other.playerId_;
      // The id is a value type and is copied directly; the unknown fields go through
      // UnknownFieldSet.Clone.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AskAnyPlayerInfoRequest Clone() {
      return new AskAnyPlayerInfoRequest(this);
    }

    /// <summary>Field number for the "player_id" field.</summary>
    public const int PlayerIdFieldNumber = 1;
    private int playerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PlayerId {
      get { return playerId_; }
      set {
        playerId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AskAnyPlayerInfoRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AskAnyPlayerInfoRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PlayerId != other.PlayerId) return false;
      // object.Equals counts two null unknown-field sets as equal, so two plain requests with the
      // same id match.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An id of 0 is left out of the hash, just as it is left out of the encoding.
      if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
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
      if (PlayerId != 0) {
        // Tag 8 is field number 1 with wire type 0, a varint.
        output.WriteRawTag(8);
        output.WriteInt32(PlayerId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (PlayerId != 0) {
        // PlayerId 5 fits one varint byte, giving 1 + 1 = 2; a negative id is sign-extended to ten
        // bytes, giving 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AskAnyPlayerInfoRequest other) {
      if (other == null) {
        return;
      }
      // A source id of 0 leaves the current id unchanged, so merging cannot reset it to 0.
      if (other.PlayerId != 0) {
        PlayerId = other.PlayerId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks a group end; returning here lets the enclosing reader carry on.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Anything but tag 8, including field 1 in a different wire type, is kept as an
            // unknown field.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // If the id appears more than once, the last value read is kept.
            PlayerId = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
