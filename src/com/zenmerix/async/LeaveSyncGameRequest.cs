/*
 * Carries a single 64-bit GameId as a protobuf message and moves it to and from the wire format. A
 * GameId of zero is the default and counts as absent: it is not written, not hashed and not copied
 * by MergeFrom. Tags that are not recognized are kept in _unknownFields and written back after
 * GameId, so a read followed by a rewrite does not drop them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class LeaveSyncGameRequest : pb::IMessage<LeaveSyncGameRequest> {
    private static readonly pb::MessageParser<LeaveSyncGameRequest> _parser = new pb::MessageParser<LeaveSyncGameRequest>(() => new LeaveSyncGameRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LeaveSyncGameRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the message type up by its position in AsyncReflection's message list, so the index
      // must match that descriptor's order.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[75]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeaveSyncGameRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeaveSyncGameRequest(LeaveSyncGameRequest other) : this() {
      gameId_ = other.gameId_;
      // A long copies by value and the unknown fields are cloned, so the new instance shares no
      // mutable state with other.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LeaveSyncGameRequest Clone() {
      return new LeaveSyncGameRequest(this);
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LeaveSyncGameRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LeaveSyncGameRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two requests with the same GameId are still unequal if their unknown fields differ.
      if (GameId != other.GameId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // 0L contributes nothing to the hash, just as it contributes nothing to the output.
      if (GameId != 0L) hash ^= GameId.GetHashCode();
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
        // Tag 8 is (1 << 3) | 0, which means field 1 written as a varint.
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameId != 0L) {
        // For example, GameId 300 needs a 2-byte varint, so the field takes 3 bytes. A negative id
        // always needs 10 varint bytes plus the tag.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LeaveSyncGameRequest other) {
      if (other == null) {
        return;
      }
      // A zero source id never overwrites, so a merge cannot clear GameId.
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group, so reading stops here without consuming anything further.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Only the varint form of field 1 matches here. Field 1 arriving with any other wire
          // type has a different tag, so it falls to default and is kept as an unknown field.
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
