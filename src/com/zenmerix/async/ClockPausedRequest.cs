/*
 * Carries a game id, a list of PlayerClock entries and an ErrorCode, and reads and writes them in
 * protobuf wire format. Parsing goes through Parser or MergeFrom(CodedInputStream), which routes
 * each tag to its field and keeps unrecognised tags in _unknownFields. Serialising uses
 * CalculateSize and WriteTo, which must visit fields in the same order and skip GameId 0 and
 * ErrorCode.NoError. The clock list is never null and has no setter, so callers add or remove
 * entries on it in place.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class ClockPausedRequest : pb::IMessage<ClockPausedRequest> {
    private static readonly pb::MessageParser<ClockPausedRequest> _parser = new pb::MessageParser<ClockPausedRequest>(() => new ClockPausedRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClockPausedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Finds this type by its position in the AsyncReflection descriptor list; the index must
      // track the order of message types there.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[79]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClockPausedRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClockPausedRequest(ClockPausedRequest other) : this() {
      gameId_ = other.gameId_;
      // RepeatedField.Clone also clones each PlayerClock, so the copy's list and its entries can
      // be changed without touching the original.
      clock_ = other.clock_.Clone();
      error_ = other.error_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClockPausedRequest Clone() {
      return new ClockPausedRequest(this);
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

    /// <summary>Field number for the "clock" field.</summary>
    public const int ClockFieldNumber = 2;
    /// <summary>
    /// Codec for field 2 with tag 18 (2 &lt;&lt; 3 | 2); each PlayerClock is written as its own
    /// tagged, length-prefixed element, since lists of messages are never packed.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.async.StatusReport.Types.PlayerClock> _repeated_clock_codec
        = pb::FieldCodec.ForMessage(18, global::com.zenmerix.async.StatusReport.Types.PlayerClock.Parser);
    /// <summary>
    /// Readonly and created at construction, so Clock is never null; an empty list writes no bytes
    /// at all.
    /// </summary>
    private readonly pbc::RepeatedField<global::com.zenmerix.async.StatusReport.Types.PlayerClock> clock_ = new pbc::RepeatedField<global::com.zenmerix.async.StatusReport.Types.PlayerClock>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.async.StatusReport.Types.PlayerClock> Clock {
      get { return clock_; }
    }

    /// <summary>Field number for the "error" field.</summary>
    public const int ErrorFieldNumber = 3;
    /// <summary>
    /// NoError is the default value and is treated as absent when writing, hashing and merging.
    /// </summary>
    private global::com.zenmerix.async.ErrorCode error_ = global::com.zenmerix.async.ErrorCode.NoError;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ErrorCode Error {
      get { return error_; }
      set {
        error_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ClockPausedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClockPausedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      // List equality compares element by element in order, so the same clocks in a different
      // order make the messages unequal.
      if(!clock_.Equals(other.clock_)) return false;
      if (Error != other.Error) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      // The list is always XORed in, even when empty, while GameId and Error join only when
      // non-default, keeping the hash in step with Equals.
      hash ^= clock_.GetHashCode();
      if (Error != global::com.zenmerix.async.ErrorCode.NoError) hash ^= Error.GetHashCode();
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
      clock_.WriteTo(output, _repeated_clock_codec);
      if (Error != global::com.zenmerix.async.ErrorCode.NoError) {
        // Tag 24 is field 3 as a varint; the enum goes out as its int value.
        output.WriteRawTag(24);
        output.WriteEnum((int) Error);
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
      // Adds a tag, a length prefix and a body for each element; an empty list adds 0.
      size += clock_.CalculateSize(_repeated_clock_codec);
      if (Error != global::com.zenmerix.async.ErrorCode.NoError) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Error);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClockPausedRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      // Appends the other message's clocks rather than replacing the list, so merging the same
      // message twice duplicates its entries.
      clock_.Add(other.clock_);
      if (other.Error != global::com.zenmerix.async.ErrorCode.NoError) {
        Error = other.Error;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 in the low three bits ends a group, so parsing stops here and hands control
      // back to the enclosing reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags not listed below are stored verbatim and written back out by WriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          case 18: {
            // Each tag-18 occurrence carries one PlayerClock, which is appended in wire order.
            clock_.AddEntriesFrom(input, _repeated_clock_codec);
            break;
          }
          case 24: {
            // ReadEnum yields an int, and the cast keeps numbers that ErrorCode does not name, so
            // they survive being written back out.
            Error = (global::com.zenmerix.async.ErrorCode) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
