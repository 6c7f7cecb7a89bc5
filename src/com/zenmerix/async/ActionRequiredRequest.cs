/*
 * Bundles the data of one game turn as a protocol buffer message: a game id, an opaque state blob,
 * lists of players and next player ids, two lists of PlayerPregameData, several integer settings,
 * a flag and an optional nested GameClock. MergeFrom(CodedInputStream) dispatches on each tag,
 * appending to the lists and merging into the nested clock. WriteTo emits fields in field-number
 * order, and CalculateSize must count exactly the same bytes. Scalars are left out at their
 * default, lists when empty and the clock when null. The 0612 warning suppressed here is the
 * obsolete-member warning that the uses of TurnTimeout and StartTurnTime in this class would
 * otherwise raise.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class ActionRequiredRequest : pb::IMessage<ActionRequiredRequest> {
    private static readonly pb::MessageParser<ActionRequiredRequest> _parser = new pb::MessageParser<ActionRequiredRequest>(() => new ActionRequiredRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ActionRequiredRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is taken by position from the async reflection descriptor's message list,
      // so the index must track that list's order.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[17]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActionRequiredRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActionRequiredRequest(ActionRequiredRequest other) : this() {
      gameId_ = other.gameId_;
      // State is an immutable ByteString, so sharing the instance with the source needs no clone.
      state_ = other.state_;
      // Each list is cloned rather than shared, so adding to or removing from the copy's list
      // leaves the source's list as it was.
      players_ = other.players_.Clone();
      nextPlayerIds_ = other.nextPlayerIds_.Clone();
      turnTimeout_ = other.turnTimeout_;
      startTurnTime_ = other.startTurnTime_;
      turnIndex_ = other.turnIndex_;
      invitedBy_ = other.invitedBy_;
      differentPlayer_ = other.differentPlayer_;
      // The nested clock is optional: a null clock stays null, otherwise the copy holds the result
      // of the clock's own Clone.
      playerClock_ = other.playerClock_ != null ? other.playerClock_.Clone() : null;
      userData_ = other.userData_.Clone();
      interruptionData_ = other.interruptionData_.Clone();
      pauseTime_ = other.pauseTime_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActionRequiredRequest Clone() {
      return new ActionRequiredRequest(this);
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

    /// <summary>Field number for the "state" field.</summary>
    public const int StateFieldNumber = 2;
    /// <summary>
    /// Starts as the empty ByteString, never null; the setter rejects null, so State.Length can be
    /// read anywhere without a null check.
    /// </summary>
    private pb::ByteString state_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString State {
      get { return state_; }
      set {
        state_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "players" field.</summary>
    public const int PlayersFieldNumber = 3;
    /// <summary>
    /// Codec for the repeated Player field under tag 26 (field 3, length-delimited); each player is
    /// written as its own tagged, length-prefixed entry and parsed with Player.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.Player> _repeated_players_codec
        = pb::FieldCodec.ForMessage(26, global::com.zenmerix.Player.Parser);
    /// <summary>
    /// Readonly and exposed without a setter, so callers change the list in place, and every
    /// instance always holds a non-null list.
    /// </summary>
    private readonly pbc::RepeatedField<global::com.zenmerix.Player> players_ = new pbc::RepeatedField<global::com.zenmerix.Player>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.Player> Players {
      get { return players_; }
    }

    /// <summary>Field number for the "next_player_ids" field.</summary>
    public const int NextPlayerIdsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with wire type 2, so this codec writes all ids as one packed,
    /// length-prefixed block; the reader below also accepts the unpacked tag 32.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_nextPlayerIds_codec
        = pb::FieldCodec.ForInt32(34);
    private readonly pbc::RepeatedField<int> nextPlayerIds_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> NextPlayerIds {
      get { return nextPlayerIds_; }
    }

    /// <summary>Field number for the "turn_timeout" field.</summary>
    public const int TurnTimeoutFieldNumber = 5;
    private int turnTimeout_;
    /// <summary>
    /// Marked obsolete, yet still read, written, compared, hashed and merged like every other
    /// scalar field.
    /// </summary>
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TurnTimeout {
      get { return turnTimeout_; }
      set {
        turnTimeout_ = value;
      }
    }

    /// <summary>Field number for the "start_turn_time" field.</summary>
    public const int StartTurnTimeFieldNumber = 6;
    /// <summary>
    /// Also marked obsolete and handled exactly like the other 64-bit field, GameId, under tag 48.
    /// </summary>
    private long startTurnTime_;
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long StartTurnTime {
      get { return startTurnTime_; }
      set {
        startTurnTime_ = value;
      }
    }

    /// <summary>Field number for the "turn_index" field.</summary>
    public const int TurnIndexFieldNumber = 7;
    private int turnIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TurnIndex {
      get { return turnIndex_; }
      set {
        turnIndex_ = value;
      }
    }

    /// <summary>Field number for the "invited_by" field.</summary>
    public const int InvitedByFieldNumber = 8;
    private int invitedBy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int InvitedBy {
      get { return invitedBy_; }
      set {
        invitedBy_ = value;
      }
    }

    /// <summary>Field number for the "different_player" field.</summary>
    public const int DifferentPlayerFieldNumber = 10;
    /// <summary>
    /// Field number 9 is not declared, so this flag is field 10; a field 9 arriving on the wire
    /// goes to the unknown field set.
    /// </summary>
    private bool differentPlayer_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool DifferentPlayer {
      get { return differentPlayer_; }
      set {
        differentPlayer_ = value;
      }
    }

    /// <summary>Field number for the "player_clock" field.</summary>
    public const int PlayerClockFieldNumber = 11;
    /// <summary>
    /// Null means the clock is absent; WriteTo, CalculateSize, GetHashCode and MergeFrom all test
    /// for null before touching it.
    /// </summary>
    private global::com.zenmerix.async.GameClock playerClock_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameClock PlayerClock {
      get { return playerClock_; }
      set {
        playerClock_ = value;
      }
    }

    /// <summary>Field number for the "user_data" field.</summary>
    public const int UserDataFieldNumber = 12;
    /// <summary>
    /// Tags 98 and 106 are fields 12 and 13 with wire type 2; both lists hold PlayerPregameData and
    /// parse with the same parser, but their tags keep them apart on the wire.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.async.PlayerPregameData> _repeated_userData_codec
        = pb::FieldCodec.ForMessage(98, global::com.zenmerix.async.PlayerPregameData.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData> userData_ = new pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData> UserData {
      get { return userData_; }
    }

    /// <summary>Field number for the "interruption_data" field.</summary>
    public const int InterruptionDataFieldNumber = 13;
    private static readonly pb::FieldCodec<global::com.zenmerix.async.PlayerPregameData> _repeated_interruptionData_codec
        = pb::FieldCodec.ForMessage(106, global::com.zenmerix.async.PlayerPregameData.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData> interruptionData_ = new pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData> InterruptionData {
      get { return interruptionData_; }
    }

    /// <summary>Field number for the "pause_time" field.</summary>
    public const int PauseTimeFieldNumber = 14;
    /// <summary>
    /// Read and written with tag 112, field 14 as a varint, the last declared field.
    /// </summary>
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
      return Equals(other as ActionRequiredRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ActionRequiredRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      // ByteString comparison is by content, so two state blobs with the same bytes match.
      if (State != other.State) return false;
      // RepeatedField equality compares counts and then elements in order, so the same players in
      // a different order make the messages unequal.
      if(!players_.Equals(other.players_)) return false;
      if(!nextPlayerIds_.Equals(other.nextPlayerIds_)) return false;
      if (TurnTimeout != other.TurnTimeout) return false;
      if (StartTurnTime != other.StartTurnTime) return false;
      if (TurnIndex != other.TurnIndex) return false;
      if (InvitedBy != other.InvitedBy) return false;
      if (DifferentPlayer != other.DifferentPlayer) return false;
      // object.Equals handles a null clock on either side: two nulls are equal, while a null and a
      // non-null clock are not.
      if (!object.Equals(PlayerClock, other.PlayerClock)) return false;
      if(!userData_.Equals(other.userData_)) return false;
      if(!interruptionData_.Equals(other.interruptionData_)) return false;
      if (PauseTime != other.PauseTime) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (State.Length != 0) hash ^= State.GetHashCode();
      // Lists are hashed unconditionally; the list hash is built from its elements, so equal
      // lists, empty ones included, add equal values.
      hash ^= players_.GetHashCode();
      hash ^= nextPlayerIds_.GetHashCode();
      if (TurnTimeout != 0) hash ^= TurnTimeout.GetHashCode();
      if (StartTurnTime != 0L) hash ^= StartTurnTime.GetHashCode();
      if (TurnIndex != 0) hash ^= TurnIndex.GetHashCode();
      if (InvitedBy != 0) hash ^= InvitedBy.GetHashCode();
      if (DifferentPlayer != false) hash ^= DifferentPlayer.GetHashCode();
      // The clock's hash is only mixed in when present, which matches the null handling in Equals.
      if (playerClock_ != null) hash ^= PlayerClock.GetHashCode();
      hash ^= userData_.GetHashCode();
      hash ^= interruptionData_.GetHashCode();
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
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      if (State.Length != 0) {
        output.WriteRawTag(18);
        output.WriteBytes(State);
      }
      // Lists write themselves through their codecs and emit nothing when empty; their place here
      // keeps the output in field-number order.
      players_.WriteTo(output, _repeated_players_codec);
      nextPlayerIds_.WriteTo(output, _repeated_nextPlayerIds_codec);
      if (TurnTimeout != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(TurnTimeout);
      }
      if (StartTurnTime != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(StartTurnTime);
      }
      if (TurnIndex != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(TurnIndex);
      }
      if (InvitedBy != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(InvitedBy);
      }
      if (DifferentPlayer != false) {
        // Tag 80 is field 10 as a varint; no tag for field 9 is ever written.
        output.WriteRawTag(80);
        output.WriteBool(DifferentPlayer);
      }
      if (playerClock_ != null) {
        // Tag 90 is field 11, length-delimited: WriteMessage writes the clock's size and then its
        // fields.
        output.WriteRawTag(90);
        output.WriteMessage(PlayerClock);
      }
      userData_.WriteTo(output, _repeated_userData_codec);
      interruptionData_.WriteTo(output, _repeated_interruptionData_codec);
      if (PauseTime != 0) {
        output.WriteRawTag(112);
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
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      if (State.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(State);
      }
      // RepeatedField.CalculateSize uses the same codec as WriteTo, so for a packed list of ids 1,
      // 2 and 300 it counts 1 tag byte + 1 length byte + 1 + 1 + 2 data bytes = 6.
      size += players_.CalculateSize(_repeated_players_codec);
      size += nextPlayerIds_.CalculateSize(_repeated_nextPlayerIds_codec);
      if (TurnTimeout != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TurnTimeout);
      }
      if (StartTurnTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(StartTurnTime);
      }
      if (TurnIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TurnIndex);
      }
      if (InvitedBy != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(InvitedBy);
      }
      if (DifferentPlayer != false) {
        // A true bool always costs 1 tag byte plus 1 value byte.
        size += 1 + 1;
      }
      if (playerClock_ != null) {
        // ComputeMessageSize adds the varint length prefix to the clock's own size, and the 1
        // covers tag 90.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PlayerClock);
      }
      size += userData_.CalculateSize(_repeated_userData_codec);
      size += interruptionData_.CalculateSize(_repeated_interruptionData_codec);
      if (PauseTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PauseTime);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ActionRequiredRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      if (other.State.Length != 0) {
        State = other.State;
      }
      // Lists are appended, not replaced: merging a source whose players are [C] into one holding
      // [A, B] gives [A, B, C].
      players_.Add(other.players_);
      nextPlayerIds_.Add(other.nextPlayerIds_);
      // Like every scalar here, only a non-default source value overwrites, so merging can never
      // reset a field to zero or false.
      if (other.TurnTimeout != 0) {
        TurnTimeout = other.TurnTimeout;
      }
      if (other.StartTurnTime != 0L) {
        StartTurnTime = other.StartTurnTime;
      }
      if (other.TurnIndex != 0) {
        TurnIndex = other.TurnIndex;
      }
      if (other.InvitedBy != 0) {
        InvitedBy = other.InvitedBy;
      }
      if (other.DifferentPlayer != false) {
        DifferentPlayer = other.DifferentPlayer;
      }
      // A source clock is merged field by field into the existing one, and an empty clock is
      // created first if there is none, so the target never ends up holding the source's own clock
      // instance.
      if (other.playerClock_ != null) {
        if (playerClock_ == null) {
          PlayerClock = new global::com.zenmerix.async.GameClock();
        }
        PlayerClock.MergeFrom(other.PlayerClock);
      }
      userData_.Add(other.userData_);
      interruptionData_.Add(other.interruptionData_);
      if (other.PauseTime != 0) {
        PauseTime = other.PauseTime;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group; returning stops reading without consuming fields that belong to
      // the enclosing message.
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
          case 18: {
            State = input.ReadBytes();
            break;
          }
          case 26: {
            // Each tag 26 adds one player, so players sent under separate tags accumulate in wire
            // order.
            players_.AddEntriesFrom(input, _repeated_players_codec);
            break;
          }
          // Both encodings of field 4 are accepted: 34 for a packed block of ids and 32 for a
          // single unpacked id, and AddEntriesFrom appends either way.
          case 34:
          case 32: {
            nextPlayerIds_.AddEntriesFrom(input, _repeated_nextPlayerIds_codec);
            break;
          }
          case 40: {
            TurnTimeout = input.ReadInt32();
            break;
          }
          case 48: {
            StartTurnTime = input.ReadInt64();
            break;
          }
          case 56: {
            TurnIndex = input.ReadInt32();
            break;
          }
          case 64: {
            InvitedBy = input.ReadInt32();
            break;
          }
          case 80: {
            DifferentPlayer = input.ReadBool();
            break;
          }
          case 90: {
            // A second occurrence of tag 90 merges into the clock read earlier instead of
            // replacing it, the protocol buffer rule for a singular message field seen twice.
            if (playerClock_ == null) {
              PlayerClock = new global::com.zenmerix.async.GameClock();
            }
            input.ReadMessage(PlayerClock);
            break;
          }
          case 98: {
            userData_.AddEntriesFrom(input, _repeated_userData_codec);
            break;
          }
          case 106: {
            // Field 13 entries are appended like field 12, but into the separate interruptionData_
            // list, so the two lists never mix even though they share an element type.
            interruptionData_.AddEntriesFrom(input, _repeated_interruptionData_codec);
            break;
          }
          case 112: {
            PauseTime = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
