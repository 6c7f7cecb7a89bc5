/*
 * Defines a Protocol Buffers message of seven scalar clock values, numbered 1 to 7: five 64-bit
 * integers (StartedAt, LastStartedAt, Remaining, Duration, Timestamp) and two flags (Armed,
 * Paused). The message only stores and transports these values; no method here relates one to
 * another or computes time, so any rule linking them lives with the callers. Every field follows
 * the same rule: zero or false counts as absent and is skipped by WriteTo, CalculateSize,
 * GetHashCode and MergeFrom(GameClock). Unrecognized fields survive parsing and re-serialization
 * through _unknownFields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class GameClock : pb::IMessage<GameClock> {
    /// <summary>
    /// One shared parser; each parse call creates a fresh GameClock through the lambda.
    /// </summary>
    private static readonly pb::MessageParser<GameClock> _parser = new pb::MessageParser<GameClock>(() => new GameClock());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GameClock> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index into the schema's message list; it must match the schema order, or descriptor-based
      // tools such as the JSON formatter behind ToString will see the wrong message.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[105]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameClock() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameClock(GameClock other) : this() {
      // All fields are value types, so assignment gives a fully independent copy apart from the
      // cloned unknown-field set.
      startedAt_ = other.startedAt_;
      lastStartedAt_ = other.lastStartedAt_;
      remaining_ = other.remaining_;
      duration_ = other.duration_;
      armed_ = other.armed_;
      timestamp_ = other.timestamp_;
      paused_ = other.paused_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameClock Clone() {
      return new GameClock(this);
    }

    /// <summary>Field number for the "started_at" field.</summary>
    public const int StartedAtFieldNumber = 1;
    /// <summary>
    /// A plain long with no range check in the setter; negative values are stored and written as
    /// they are.
    /// </summary>
    private long startedAt_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long StartedAt {
      get { return startedAt_; }
      set {
        startedAt_ = value;
      }
    }

    /// <summary>Field number for the "last_started_at" field.</summary>
    public const int LastStartedAtFieldNumber = 2;
    private long lastStartedAt_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastStartedAt {
      get { return lastStartedAt_; }
      set {
        lastStartedAt_ = value;
      }
    }

    /// <summary>Field number for the "remaining" field.</summary>
    public const int RemainingFieldNumber = 3;
    private long remaining_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long Remaining {
      get { return remaining_; }
      set {
        remaining_ = value;
      }
    }

    /// <summary>Field number for the "duration" field.</summary>
    public const int DurationFieldNumber = 4;
    private long duration_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long Duration {
      get { return duration_; }
      set {
        duration_ = value;
      }
    }

    /// <summary>Field number for the "armed" field.</summary>
    public const int ArmedFieldNumber = 5;
    /// <summary>
    /// Defaults to false, which is also the value read back when field 5 is absent from the wire.
    /// </summary>
    private bool armed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Armed {
      get { return armed_; }
      set {
        armed_ = value;
      }
    }

    /// <summary>Field number for the "timestamp" field.</summary>
    public const int TimestampFieldNumber = 6;
    private long timestamp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long Timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = value;
      }
    }

    /// <summary>Field number for the "paused" field.</summary>
    public const int PausedFieldNumber = 7;
    private bool paused_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Paused {
      get { return paused_; }
      set {
        paused_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GameClock);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GameClock other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares every field directly, including zeros and false, so two instances differ if any
      // single value differs.
      if (StartedAt != other.StartedAt) return false;
      if (LastStartedAt != other.LastStartedAt) return false;
      if (Remaining != other.Remaining) return false;
      if (Duration != other.Duration) return false;
      if (Armed != other.Armed) return false;
      if (Timestamp != other.Timestamp) return false;
      if (Paused != other.Paused) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (StartedAt != 0L) hash ^= StartedAt.GetHashCode();
      if (LastStartedAt != 0L) hash ^= LastStartedAt.GetHashCode();
      if (Remaining != 0L) hash ^= Remaining.GetHashCode();
      if (Duration != 0L) hash ^= Duration.GetHashCode();
      // False adds nothing to the hash, matching WriteTo, which leaves out false flags.
      if (Armed != false) hash ^= Armed.GetHashCode();
      if (Timestamp != 0L) hash ^= Timestamp.GetHashCode();
      if (Paused != false) hash ^= Paused.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON through the descriptor, so it reports field names rather than raw tags; it
      // is meant for diagnostics.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (StartedAt != 0L) {
        // Tags 8, 16, 24, 32, 40, 48 and 56 are field numbers 1 through 7 shifted left three bits
        // with wire type 0, so each value is a single varint.
        output.WriteRawTag(8);
        output.WriteInt64(StartedAt);
      }
      if (LastStartedAt != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(LastStartedAt);
      }
      if (Remaining != 0L) {
        output.WriteRawTag(24);
        // A negative Remaining is written as a 10-byte varint, because int64 is not zig-zag
        // encoded.
        output.WriteInt64(Remaining);
      }
      if (Duration != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(Duration);
      }
      if (Armed != false) {
        output.WriteRawTag(40);
        output.WriteBool(Armed);
      }
      if (Timestamp != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(Timestamp);
      }
      if (Paused != false) {
        output.WriteRawTag(56);
        output.WriteBool(Paused);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (StartedAt != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(StartedAt);
      }
      if (LastStartedAt != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastStartedAt);
      }
      if (Remaining != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Remaining);
      }
      if (Duration != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Duration);
      }
      if (Armed != false) {
        // A bool costs one tag byte plus one value byte, so each set flag adds exactly 2.
        size += 1 + 1;
      }
      if (Timestamp != 0L) {
        // The varint length grows with magnitude: a Timestamp of 1,000,000 needs 3 bytes, or 4
        // with its tag.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Timestamp);
      }
      if (Paused != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GameClock other) {
      if (other == null) {
        return;
      }
      // Merging copies only nonzero values, so a merge cannot move a field back to zero: merging
      // an other with Remaining = 0 into one with Remaining = 5000 leaves 5000.
      if (other.StartedAt != 0L) {
        StartedAt = other.StartedAt;
      }
      if (other.LastStartedAt != 0L) {
        LastStartedAt = other.LastStartedAt;
      }
      if (other.Remaining != 0L) {
        Remaining = other.Remaining;
      }
      if (other.Duration != 0L) {
        Duration = other.Duration;
      }
      // In the same way, a true Armed or Paused cannot be cleared by merging, because other.Armed
      // = false is skipped.
      if (other.Armed != false) {
        Armed = other.Armed;
      }
      if (other.Timestamp != 0L) {
        Timestamp = other.Timestamp;
      }
      if (other.Paused != false) {
        Paused = other.Paused;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of input, handling fields in whatever order they
      // arrive; a field seen twice keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // A known field number with the wrong wire type, such as field 5 sent as
            // length-delimited (tag 42), lands here and is kept rather than applied.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            StartedAt = input.ReadInt64();
            break;
          }
          case 16: {
            LastStartedAt = input.ReadInt64();
            break;
          }
          case 24: {
            Remaining = input.ReadInt64();
            break;
          }
          case 32: {
            Duration = input.ReadInt64();
            break;
          }
          case 40: {
            // Any nonzero varint reads as true.
            Armed = input.ReadBool();
            break;
          }
          case 48: {
            Timestamp = input.ReadInt64();
            break;
          }
          case 56: {
            Paused = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
