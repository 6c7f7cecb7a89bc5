/*
 * Carries one game-state update: a game id, a player, a turn index, an opaque state blob, an
 * interruption window duration, a list of interruption player ids and a list of per-player clocks.
 * It converts this data to and from the protobuf binary format. All fields pass through the same
 * three paths. WriteTo emits non-default values in field-number order. CalculateSize returns the
 * exact byte count that WriteTo will produce. MergeFrom(CodedInputStream) reads tags until the
 * input ends, overwriting scalars and appending to the lists. The int list is written packed but
 * can be read in either packed or unpacked form. Unrecognised tags are kept and emitted again.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class GameStateUpdatedRequest : pb::IMessage<GameStateUpdatedRequest> {
    /// <summary>
    /// The factory gives every parse its own empty message to fill.
    /// </summary>
    private static readonly pb::MessageParser<GameStateUpdatedRequest> _parser = new pb::MessageParser<GameStateUpdatedRequest>(() => new GameStateUpdatedRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GameStateUpdatedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 20 in the AsyncReflection message list must correspond to this message for
      // Descriptor to be correct.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[20]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameStateUpdatedRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameStateUpdatedRequest(GameStateUpdatedRequest other) : this() {
      gameId_ = other.gameId_;
      playerId_ = other.playerId_;
      turnIndex_ = other.turnIndex_;
      // The state blob is shared rather than copied, which is sound because ByteString is
      // immutable.
      state_ = other.state_;
      interruptionWindowDuration_ = other.interruptionWindowDuration_;
      // Both lists are cloned, so later edits to the copy's lists do not reach the source's lists.
      interruptionPlayer_ = other.interruptionPlayer_.Clone();
      clock_ = other.clock_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameStateUpdatedRequest Clone() {
      return new GameStateUpdatedRequest(this);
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

    /// <summary>Field number for the "player_id" field.</summary>
    public const int PlayerIdFieldNumber = 2;
    private int playerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PlayerId {
      get { return playerId_; }
      set {
        playerId_ = value;
      }
    }

    /// <summary>Field number for the "turn_index" field.</summary>
    public const int TurnIndexFieldNumber = 3;
    private int turnIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TurnIndex {
      get { return turnIndex_; }
      set {
        turnIndex_ = value;
      }
    }

    /// <summary>Field number for the "state" field.</summary>
    public const int StateFieldNumber = 4;
    private pb::ByteString state_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString State {
      get { return state_; }
      set {
        // Null is refused with an exception; ByteString.Empty is the way to express no state.
        state_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "interruption_window_duration" field.</summary>
    public const int InterruptionWindowDurationFieldNumber = 5;
    private int interruptionWindowDuration_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int InterruptionWindowDuration {
      get { return interruptionWindowDuration_; }
      set {
        interruptionWindowDuration_ = value;
      }
    }

    /// <summary>Field number for the "interruption_player" field.</summary>
    public const int InterruptionPlayerFieldNumber = 6;
    /// <summary>
    /// Tag 50 is field 6 as length-delimited, so the ids go out packed as one record: tag, byte
    /// length, then each id as a varint. Ids 1, 2 and 300 take 1 + 1 + (1 + 1 + 2) = 6 bytes.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_interruptionPlayer_codec
        = pb::FieldCodec.ForInt32(50);
    private readonly pbc::RepeatedField<int> interruptionPlayer_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> InterruptionPlayer {
      get { return interruptionPlayer_; }
    }

    /// <summary>Field number for the "clock" field.</summary>
    public const int ClockFieldNumber = 7;
    /// <summary>
    /// Tag 58 is field 7 as length-delimited; each PlayerClock is written as its own tagged
    /// message.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.async.StatusReport.Types.PlayerClock> _repeated_clock_codec
        = pb::FieldCodec.ForMessage(58, global::com.zenmerix.async.StatusReport.Types.PlayerClock.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.async.StatusReport.Types.PlayerClock> clock_ = new pbc::RepeatedField<global::com.zenmerix.async.StatusReport.Types.PlayerClock>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.async.StatusReport.Types.PlayerClock> Clock {
      get { return clock_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GameStateUpdatedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GameStateUpdatedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if (PlayerId != other.PlayerId) return false;
      if (TurnIndex != other.TurnIndex) return false;
      // State blobs are compared by content.
      if (State != other.State) return false;
      if (InterruptionWindowDuration != other.InterruptionWindowDuration) return false;
      // The interruption ids must match in count and order; {1, 2} is not equal to {2, 1}.
      if(!interruptionPlayer_.Equals(other.interruptionPlayer_)) return false;
      if(!clock_.Equals(other.clock_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
      if (TurnIndex != 0) hash ^= TurnIndex.GetHashCode();
      // An empty State adds nothing to the hash, just as WriteTo writes nothing for it.
      if (State.Length != 0) hash ^= State.GetHashCode();
      if (InterruptionWindowDuration != 0) hash ^= InterruptionWindowDuration.GetHashCode();
      hash ^= interruptionPlayer_.GetHashCode();
      hash ^= clock_.GetHashCode();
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
      if (PlayerId != 0) {
        output.WriteRawTag(16);
        // A negative PlayerId is encoded as a 10-byte varint after the tag.
        output.WriteInt32(PlayerId);
      }
      if (TurnIndex != 0) {
        // Tag 24 is field 3 with the varint wire type (3 << 3 | 0).
        output.WriteRawTag(24);
        output.WriteInt32(TurnIndex);
      }
      if (State.Length != 0) {
        output.WriteRawTag(34);
        output.WriteBytes(State);
      }
      if (InterruptionWindowDuration != 0) {
        // Tag 40 is field 5 with the varint wire type.
        output.WriteRawTag(40);
        output.WriteInt32(InterruptionWindowDuration);
      }
      // An empty id list writes no bytes at all, not even a zero-length record.
      interruptionPlayer_.WriteTo(output, _repeated_interruptionPlayer_codec);
      // The clocks come last among known fields because field 7 is the highest number.
      clock_.WriteTo(output, _repeated_clock_codec);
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
      if (PlayerId != 0) {
        // A negative value here adds 1 + 10 = 11 bytes, since int32 is sign-extended on the wire.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerId);
      }
      if (TurnIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TurnIndex);
      }
      if (State.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(State);
      }
      if (InterruptionWindowDuration != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(InterruptionWindowDuration);
      }
      // For the packed list this includes the tag and the length prefix, giving 6 for ids 1, 2 and
      // 300.
      size += interruptionPlayer_.CalculateSize(_repeated_interruptionPlayer_codec);
      size += clock_.CalculateSize(_repeated_clock_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GameStateUpdatedRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      // A zero in other leaves the current value untouched, so a merge cannot reset PlayerId,
      // TurnIndex or InterruptionWindowDuration to zero.
      if (other.PlayerId != 0) {
        PlayerId = other.PlayerId;
      }
      if (other.TurnIndex != 0) {
        TurnIndex = other.TurnIndex;
      }
      // An empty State in other does not clear an existing one.
      if (other.State.Length != 0) {
        State = other.State;
      }
      if (other.InterruptionWindowDuration != 0) {
        InterruptionWindowDuration = other.InterruptionWindowDuration;
      }
      // Ids and clocks from other are appended, so the merged lists hold both sets in order.
      interruptionPlayer_.Add(other.interruptionPlayer_);
      clock_.Add(other.clock_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // A group-end tag ends this message's read at once.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          case 16: {
            PlayerId = input.ReadInt32();
            break;
          }
          case 24: {
            TurnIndex = input.ReadInt32();
            break;
          }
          case 34: {
            // A later State record replaces the earlier one whole.
            State = input.ReadBytes();
            break;
          }
          case 40: {
            InterruptionWindowDuration = input.ReadInt32();
            break;
          }
          case 50:
          // Tag 48 is field 6 with the varint wire type: the unpacked form, with one id per tag.
          // Both forms append to the same list, so a stream that mixes them is accepted.
          case 48: {
            interruptionPlayer_.AddEntriesFrom(input, _repeated_interruptionPlayer_codec);
            break;
          }
          case 58: {
            // Each tag-58 record parses one PlayerClock and appends it to the list.
            clock_.AddEntriesFrom(input, _repeated_clock_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
