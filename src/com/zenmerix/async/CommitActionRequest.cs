/*
 * Holds a game id, a player id, two opaque byte payloads, three lists of int32 values and several
 * int and bool settings, and converts them to and from protobuf wire format.
 * MergeFrom(CodedInputStream) routes each tag to its field, accepting the three int lists in both
 * packed and unpacked form, and keeps unknown tags in _unknownFields. CalculateSize and WriteTo
 * walk the thirteen fields in number order, always writing the lists packed and skipping every
 * scalar still at 0, empty or false. Equals, GetHashCode and MergeFrom(CommitActionRequest) share
 * that default rule, so once sent a default value cannot be told apart from an unset one.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class CommitActionRequest : pb::IMessage<CommitActionRequest> {
    private static readonly pb::MessageParser<CommitActionRequest> _parser = new pb::MessageParser<CommitActionRequest>(() => new CommitActionRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CommitActionRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position of this type in the AsyncReflection descriptor list; it must follow the order of
      // message types there.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[18]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CommitActionRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CommitActionRequest(CommitActionRequest other) : this() {
      gameId_ = other.gameId_;
      playerId_ = other.playerId_;
      nextState_ = other.nextState_;
      // The three int lists are cloned so the copy's lists change independently; the two
      // ByteString payloads share their references.
      nextPlayerIds_ = other.nextPlayerIds_.Clone();
      nextSummaryData_ = other.nextSummaryData_;
      turnIndex_ = other.turnIndex_;
      nextSimultaneous_ = other.nextSimultaneous_;
      simultaneousPlayers_ = other.simultaneousPlayers_.Clone();
      broadcast_ = other.broadcast_;
      interruptionWindowDuration_ = other.interruptionWindowDuration_;
      interruptionPlayer_ = other.interruptionPlayer_.Clone();
      pauseTime_ = other.pauseTime_;
      idleTime_ = other.idleTime_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CommitActionRequest Clone() {
      return new CommitActionRequest(this);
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

    /// <summary>Field number for the "next_state" field.</summary>
    public const int NextStateFieldNumber = 3;
    private pb::ByteString nextState_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString NextState {
      get { return nextState_; }
      set {
        // Null is rejected, so NextState is never null; assign ByteString.Empty to clear it.
        nextState_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "next_player_ids" field.</summary>
    public const int NextPlayerIdsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with length-delimited wire type (4 &lt;&lt; 3 | 2), so this list is
    /// written packed: one tag, one length, then every value as a varint.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_nextPlayerIds_codec
        = pb::FieldCodec.ForInt32(34);
    /// <summary>
    /// Readonly and created at construction, so NextPlayerIds is never null and is edited in place.
    /// </summary>
    private readonly pbc::RepeatedField<int> nextPlayerIds_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> NextPlayerIds {
      get { return nextPlayerIds_; }
    }

    /// <summary>Field number for the "next_summary_data" field.</summary>
    public const int NextSummaryDataFieldNumber = 5;
    private pb::ByteString nextSummaryData_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString NextSummaryData {
      get { return nextSummaryData_; }
      set {
        // Same null rule as NextState; ByteString.Empty is the default and is not written.
        nextSummaryData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "turn_index" field.</summary>
    public const int TurnIndexFieldNumber = 6;
    private int turnIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TurnIndex {
      get { return turnIndex_; }
      set {
        turnIndex_ = value;
      }
    }

    /// <summary>Field number for the "next_simultaneous" field.</summary>
    public const int NextSimultaneousFieldNumber = 7;
    private bool nextSimultaneous_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool NextSimultaneous {
      get { return nextSimultaneous_; }
      set {
        nextSimultaneous_ = value;
      }
    }

    /// <summary>Field number for the "simultaneous_players" field.</summary>
    public const int SimultaneousPlayersFieldNumber = 8;
    /// <summary>
    /// Tag 66 is 8 &lt;&lt; 3 | 2, the packed form for field 8.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_simultaneousPlayers_codec
        = pb::FieldCodec.ForInt32(66);
    private readonly pbc::RepeatedField<int> simultaneousPlayers_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> SimultaneousPlayers {
      get { return simultaneousPlayers_; }
    }

    /// <summary>Field number for the "broadcast" field.</summary>
    public const int BroadcastFieldNumber = 9;
    private bool broadcast_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Broadcast {
      get { return broadcast_; }
      set {
        broadcast_ = value;
      }
    }

    /// <summary>Field number for the "interruption_window_duration" field.</summary>
    public const int InterruptionWindowDurationFieldNumber = 10;
    private int interruptionWindowDuration_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int InterruptionWindowDuration {
      get { return interruptionWindowDuration_; }
      set {
        interruptionWindowDuration_ = value;
      }
    }

    /// <summary>Field number for the "interruption_player" field.</summary>
    public const int InterruptionPlayerFieldNumber = 11;
    /// <summary>
    /// Tag 90 is 11 &lt;&lt; 3 | 2, the packed form for field 11.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_interruptionPlayer_codec
        = pb::FieldCodec.ForInt32(90);
    private readonly pbc::RepeatedField<int> interruptionPlayer_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> InterruptionPlayer {
      get { return interruptionPlayer_; }
    }

    /// <summary>Field number for the "pause_time" field.</summary>
    public const int PauseTimeFieldNumber = 12;
    private int pauseTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PauseTime {
      get { return pauseTime_; }
      set {
        pauseTime_ = value;
      }
    }

    /// <summary>Field number for the "idle_time" field.</summary>
    public const int IdleTimeFieldNumber = 13;
    private int idleTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int IdleTime {
      get { return idleTime_; }
      set {
        idleTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as CommitActionRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CommitActionRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if (PlayerId != other.PlayerId) return false;
      // ByteString comparison is by content, not by reference.
      if (NextState != other.NextState) return false;
      // List comparisons are ordered and element-wise, so [1, 2] and [2, 1] differ.
      if(!nextPlayerIds_.Equals(other.nextPlayerIds_)) return false;
      if (NextSummaryData != other.NextSummaryData) return false;
      if (TurnIndex != other.TurnIndex) return false;
      if (NextSimultaneous != other.NextSimultaneous) return false;
      if(!simultaneousPlayers_.Equals(other.simultaneousPlayers_)) return false;
      if (Broadcast != other.Broadcast) return false;
      if (InterruptionWindowDuration != other.InterruptionWindowDuration) return false;
      if(!interruptionPlayer_.Equals(other.interruptionPlayer_)) return false;
      if (PauseTime != other.PauseTime) return false;
      if (IdleTime != other.IdleTime) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
      if (NextState.Length != 0) hash ^= NextState.GetHashCode();
      // Lists are always XORed in, even when empty, while scalars join only when non-default,
      // keeping the hash in step with Equals.
      hash ^= nextPlayerIds_.GetHashCode();
      if (NextSummaryData.Length != 0) hash ^= NextSummaryData.GetHashCode();
      if (TurnIndex != 0) hash ^= TurnIndex.GetHashCode();
      if (NextSimultaneous != false) hash ^= NextSimultaneous.GetHashCode();
      hash ^= simultaneousPlayers_.GetHashCode();
      if (Broadcast != false) hash ^= Broadcast.GetHashCode();
      if (InterruptionWindowDuration != 0) hash ^= InterruptionWindowDuration.GetHashCode();
      hash ^= interruptionPlayer_.GetHashCode();
      if (PauseTime != 0) hash ^= PauseTime.GetHashCode();
      if (IdleTime != 0) hash ^= IdleTime.GetHashCode();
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
        // WriteInt32 sign-extends negatives to 64 bits, so a PlayerId of -1 takes a 10-byte varint
        // after its tag byte.
        output.WriteInt32(PlayerId);
      }
      if (NextState.Length != 0) {
        output.WriteRawTag(26);
        output.WriteBytes(NextState);
      }
      // Writes nothing for an empty list; for [3, 5] it emits tag 34, length 2, then 3 and 5, four
      // bytes in all.
      nextPlayerIds_.WriteTo(output, _repeated_nextPlayerIds_codec);
      if (NextSummaryData.Length != 0) {
        // Tag 42 is field 5, length-delimited.
        output.WriteRawTag(42);
        output.WriteBytes(NextSummaryData);
      }
      if (TurnIndex != 0) {
        // Tag 48 is field 6 and tag 56 below is field 7, both as varints.
        output.WriteRawTag(48);
        output.WriteInt32(TurnIndex);
      }
      if (NextSimultaneous != false) {
        output.WriteRawTag(56);
        output.WriteBool(NextSimultaneous);
      }
      simultaneousPlayers_.WriteTo(output, _repeated_simultaneousPlayers_codec);
      if (Broadcast != false) {
        output.WriteRawTag(72);
        output.WriteBool(Broadcast);
      }
      if (InterruptionWindowDuration != 0) {
        // Tag 80 is field 10 as a varint; tags 96 and 104 below are fields 12 and 13 the same way.
        output.WriteRawTag(80);
        output.WriteInt32(InterruptionWindowDuration);
      }
      // Also written packed under tag 90; an empty list adds nothing.
      interruptionPlayer_.WriteTo(output, _repeated_interruptionPlayer_codec);
      if (PauseTime != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(PauseTime);
      }
      if (IdleTime != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(IdleTime);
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
      if (PlayerId != 0) {
        // Must match WriteInt32: PlayerId 5 adds 1 + 1 = 2 bytes, PlayerId -1 adds 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerId);
      }
      if (NextState.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(NextState);
      }
      // Covers the tag and length prefix of a non-empty packed list; the [3, 5] example adds 4, an
      // empty list 0.
      size += nextPlayerIds_.CalculateSize(_repeated_nextPlayerIds_codec);
      if (NextSummaryData.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(NextSummaryData);
      }
      if (TurnIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TurnIndex);
      }
      if (NextSimultaneous != false) {
        // One tag byte plus the one byte a bool varint always takes.
        size += 1 + 1;
      }
      size += simultaneousPlayers_.CalculateSize(_repeated_simultaneousPlayers_codec);
      if (Broadcast != false) {
        size += 1 + 1;
      }
      if (InterruptionWindowDuration != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(InterruptionWindowDuration);
      }
      size += interruptionPlayer_.CalculateSize(_repeated_interruptionPlayer_codec);
      if (PauseTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PauseTime);
      }
      if (IdleTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(IdleTime);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CommitActionRequest other) {
      if (other == null) {
        return;
      }
      // Scalars are copied only when the other message holds a non-default value, so a merge can
      // set GameId but never reset it to 0.
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      if (other.PlayerId != 0) {
        PlayerId = other.PlayerId;
      }
      if (other.NextState.Length != 0) {
        NextState = other.NextState;
      }
      // Lists are appended: merging NextPlayerIds [1] into NextPlayerIds [2] leaves [2, 1].
      nextPlayerIds_.Add(other.nextPlayerIds_);
      if (other.NextSummaryData.Length != 0) {
        NextSummaryData = other.NextSummaryData;
      }
      if (other.TurnIndex != 0) {
        TurnIndex = other.TurnIndex;
      }
      if (other.NextSimultaneous != false) {
        // A merge can switch this flag on but never back off, since false is never copied.
        NextSimultaneous = other.NextSimultaneous;
      }
      simultaneousPlayers_.Add(other.simultaneousPlayers_);
      if (other.Broadcast != false) {
        Broadcast = other.Broadcast;
      }
      if (other.InterruptionWindowDuration != 0) {
        InterruptionWindowDuration = other.InterruptionWindowDuration;
      }
      interruptionPlayer_.Add(other.interruptionPlayer_);
      if (other.PauseTime != 0) {
        PauseTime = other.PauseTime;
      }
      if (other.IdleTime != 0) {
        IdleTime = other.IdleTime;
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, ending the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks an end-group tag; returning leaves it for the reader that opened the
      // group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unlisted tags, including known field numbers with an unexpected wire type, are
            // stored verbatim and written back by WriteTo.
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
          case 26: {
            NextState = input.ReadBytes();
            break;
          }
          // 34 is the packed and 32 the unpacked varint form of field 4; AddEntriesFrom reads
          // every value after a packed tag or a single value after an unpacked one, so both
          // encodings parse to the same list.
          case 34:
          case 32: {
            nextPlayerIds_.AddEntriesFrom(input, _repeated_nextPlayerIds_codec);
            break;
          }
          case 42: {
            NextSummaryData = input.ReadBytes();
            break;
          }
          case 48: {
            TurnIndex = input.ReadInt32();
            break;
          }
          case 56: {
            NextSimultaneous = input.ReadBool();
            break;
          }
          case 66:
          // 66 is the packed and 64 the unpacked form of field 8, handled the same way as field 4.
          case 64: {
            simultaneousPlayers_.AddEntriesFrom(input, _repeated_simultaneousPlayers_codec);
            break;
          }
          case 72: {
            Broadcast = input.ReadBool();
            break;
          }
          case 80: {
            InterruptionWindowDuration = input.ReadInt32();
            break;
          }
          case 90:
          // 90 is the packed and 88 the unpacked form of field 11; values append to whatever the
          // list already holds.
          case 88: {
            interruptionPlayer_.AddEntriesFrom(input, _repeated_interruptionPlayer_codec);
            break;
          }
          case 96: {
            PauseTime = input.ReadInt32();
            break;
          }
          case 104: {
            IdleTime = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
