/*
 * Holds three integers, GameId, TurnIndex and PauseTime, as a protocol buffer message along with
 * any unrecognised fields from the wire. MergeFrom(CodedInputStream) maps tags 8, 16 and 24 onto
 * fields 1 to 3, and WriteTo emits them in that order under the same tags, skipping any field that
 * is zero. CalculateSize must count exactly what WriteTo writes. Zero is the unset value
 * throughout, so it is never serialised, never copied by MergeFrom(other) and never folded into
 * the hash.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class ActionCommitedRequest : pb::IMessage<ActionCommitedRequest> {
    private static readonly pb::MessageParser<ActionCommitedRequest> _parser = new pb::MessageParser<ActionCommitedRequest>(() => new ActionCommitedRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ActionCommitedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[19]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActionCommitedRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActionCommitedRequest(ActionCommitedRequest other) : this() {
      // All three fields are value types, so plain assignment gives independent values; only the
      // unknown field set needs its own clone call.
      gameId_ = other.gameId_;
      turnIndex_ = other.turnIndex_;
      pauseTime_ = other.pauseTime_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActionCommitedRequest Clone() {
      return new ActionCommitedRequest(this);
    }

    /// <summary>Field number for the "game_id" field.</summary>
    public const int GameIdFieldNumber = 1;
    /// <summary>
    /// A 64-bit id, unlike the two 32-bit fields below, so it is read and written with the Int64
    /// calls.
    /// </summary>
    private long gameId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long GameId {
      get { return gameId_; }
      set {
        gameId_ = value;
      }
    }

    /// <summary>Field number for the "turn_index" field.</summary>
    public const int TurnIndexFieldNumber = 2;
    private int turnIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TurnIndex {
      get { return turnIndex_; }
      set {
        turnIndex_ = value;
      }
    }

    /// <summary>Field number for the "pause_time" field.</summary>
    public const int PauseTimeFieldNumber = 3;
    private int pauseTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PauseTime {
      get { return pauseTime_; }
      set {
        pauseTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ActionCommitedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ActionCommitedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared one by one and the first difference returns false, with the unknown
      // fields checked last.
      if (GameId != other.GameId) return false;
      if (TurnIndex != other.TurnIndex) return false;
      if (PauseTime != other.PauseTime) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A field at zero is skipped, so a message with only defaults hashes to 1; equal messages
      // still hash the same because equal fields are either both skipped or both included.
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (TurnIndex != 0) hash ^= TurnIndex.GetHashCode();
      if (PauseTime != 0) hash ^= PauseTime.GetHashCode();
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
        // Tags 8, 16 and 24 are field numbers 1, 2 and 3 shifted left by three with wire type 0
        // (varint).
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      if (TurnIndex != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(TurnIndex);
      }
      if (PauseTime != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(PauseTime);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameId != 0L) {
        // Each tag fits in one byte, hence the leading 1. For example GameId = 1000 needs a
        // two-byte varint, giving 3, while a negative TurnIndex is sign-extended to ten bytes,
        // giving 11.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      if (TurnIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TurnIndex);
      }
      if (PauseTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PauseTime);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ActionCommitedRequest other) {
      if (other == null) {
        return;
      }
      // Only nonzero source values overwrite, so merging a source with TurnIndex = 0 into one with
      // TurnIndex = 5 leaves 5; no field can be cleared to zero by merging.
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      if (other.TurnIndex != 0) {
        TurnIndex = other.TurnIndex;
      }
      if (other.PauseTime != 0) {
        PauseTime = other.PauseTime;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 once the input or the current length limit is used up, which ends the
      // loop; a field that appears twice on the wire is simply read again and the last value wins.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags not listed below, including known field numbers sent with an unexpected wire
            // type, are kept in the unknown field set rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          case 16: {
            TurnIndex = input.ReadInt32();
            break;
          }
          case 24: {
            PauseTime = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
