/*
 * Holds a protobuf message with a game id, a byte blob, a player id, lists of Player messages,
 * player ids and PlayerPregameData messages, a turn index, and two enum statuses, and reads and
 * writes it in the protobuf wire format. WriteTo emits fields in field-number order, skipping
 * singular fields at their defaults and lists that are empty. CalculateSize repeats exactly those
 * checks so the computed length matches the bytes written. Parsing runs through the static parser
 * and MergeFrom(CodedInputStream), which keeps unrecognised tags in _unknownFields. No field uses
 * number 8, so data under that number ends up among the unknown fields. The nested PlayerStatus
 * enum also types PlayerReplacedRequest.Status.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class PlayerTimeoutRequest : pb::IMessage<PlayerTimeoutRequest> {
    private static readonly pb::MessageParser<PlayerTimeoutRequest> _parser = new pb::MessageParser<PlayerTimeoutRequest>(() => new PlayerTimeoutRequest());
    /// <summary>
    /// Null until a parse or merge brings in unknown fields, so every use is guarded by a null
    /// check.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PlayerTimeoutRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Returns the descriptor at position 31 of AsyncReflection's message list, which must stay
      // in step with where this message is declared in that list.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[31]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerTimeoutRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerTimeoutRequest(PlayerTimeoutRequest other) : this() {
      gameId_ = other.gameId_;
      // ByteString is immutable, so the copy can share it. The four lists below are cloned, so
      // adding to or removing from one message's lists leaves the other message untouched.
      state_ = other.state_;
      offenderId_ = other.offenderId_;
      players_ = other.players_.Clone();
      nextPlayerIds_ = other.nextPlayerIds_.Clone();
      status_ = other.status_;
      turnIndex_ = other.turnIndex_;
      gameStatus_ = other.gameStatus_;
      userData_ = other.userData_.Clone();
      interruptionData_ = other.interruptionData_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerTimeoutRequest Clone() {
      return new PlayerTimeoutRequest(this);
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
    /// Starts as the empty ByteString, and the setter rejects null, so State is never null and the
    /// Length checks below need no null test.
    /// </summary>
    private pb::ByteString state_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString State {
      get { return state_; }
      set {
        // CheckNotNull throws ArgumentNullException on null instead of storing it.
        state_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "offender_id" field.</summary>
    public const int OffenderIdFieldNumber = 3;
    private int offenderId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int OffenderId {
      get { return offenderId_; }
      set {
        offenderId_ = value;
      }
    }

    /// <summary>Field number for the "players" field.</summary>
    public const int PlayersFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with wire type 2. Each Player is written as its own tag and
    /// length-prefixed bytes, because message lists have no packed form.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.Player> _repeated_players_codec
        = pb::FieldCodec.ForMessage(34, global::com.zenmerix.Player.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.Player> players_ = new pbc::RepeatedField<global::com.zenmerix.Player>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.Player> Players {
      get { return players_; }
    }

    /// <summary>Field number for the "next_player_ids" field.</summary>
    public const int NextPlayerIdsFieldNumber = 5;
    /// <summary>
    /// Tag 42 is field 5 with wire type 2, so NextPlayerIds is written packed as one
    /// length-prefixed run of varints.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_nextPlayerIds_codec
        = pb::FieldCodec.ForInt32(42);
    private readonly pbc::RepeatedField<int> nextPlayerIds_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> NextPlayerIds {
      get { return nextPlayerIds_; }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 6;
    /// <summary>
    /// Reserved is the zero member and is treated as unset, so it is never written and a missing
    /// tag 48 reads back as Reserved.
    /// </summary>
    private global::com.zenmerix.async.PlayerTimeoutRequest.Types.PlayerStatus status_ = global::com.zenmerix.async.PlayerTimeoutRequest.Types.PlayerStatus.Reserved;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.PlayerTimeoutRequest.Types.PlayerStatus Status {
      get { return status_; }
      set {
        status_ = value;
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

    /// <summary>Field number for the "game_status" field.</summary>
    public const int GameStatusFieldNumber = 9;
    /// <summary>
    /// Starts at GameStatus.Reserved, the value every method below treats as unset and leaves off
    /// the wire.
    /// </summary>
    private global::com.zenmerix.async.GameStatus gameStatus_ = global::com.zenmerix.async.GameStatus.Reserved;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameStatus GameStatus {
      get { return gameStatus_; }
      set {
        gameStatus_ = value;
      }
    }

    /// <summary>Field number for the "user_data" field.</summary>
    public const int UserDataFieldNumber = 10;
    /// <summary>
    /// Tag 82 is field 10 with wire type 2; each PlayerPregameData is parsed with its own Parser
    /// and appended.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.async.PlayerPregameData> _repeated_userData_codec
        = pb::FieldCodec.ForMessage(82, global::com.zenmerix.async.PlayerPregameData.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData> userData_ = new pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData> UserData {
      get { return userData_; }
    }

    /// <summary>Field number for the "interruption_data" field.</summary>
    public const int InterruptionDataFieldNumber = 11;
    private static readonly pb::FieldCodec<global::com.zenmerix.async.PlayerPregameData> _repeated_interruptionData_codec
        = pb::FieldCodec.ForMessage(90, global::com.zenmerix.async.PlayerPregameData.Parser);
    /// <summary>
    /// Uses the same element type and parser as UserData, but a separate list and tag 90 (field
    /// 11), so the two lists never mix on the wire.
    /// </summary>
    private readonly pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData> interruptionData_ = new pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData> InterruptionData {
      get { return interruptionData_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PlayerTimeoutRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PlayerTimeoutRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      // ByteString equality compares contents, so two separately read blobs with the same bytes
      // count as equal.
      if (State != other.State) return false;
      if (OffenderId != other.OffenderId) return false;
      // Message lists are equal only when the counts match and the elements are pairwise equal in
      // the same order.
      if(!players_.Equals(other.players_)) return false;
      if(!nextPlayerIds_.Equals(other.nextPlayerIds_)) return false;
      if (Status != other.Status) return false;
      if (TurnIndex != other.TurnIndex) return false;
      if (GameStatus != other.GameStatus) return false;
      if(!userData_.Equals(other.userData_)) return false;
      if(!interruptionData_.Equals(other.interruptionData_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      // An empty State adds nothing to the hash, which matches how a fresh message hashes, since
      // WriteTo also leaves it out.
      if (State.Length != 0) hash ^= State.GetHashCode();
      if (OffenderId != 0) hash ^= OffenderId.GetHashCode();
      hash ^= players_.GetHashCode();
      hash ^= nextPlayerIds_.GetHashCode();
      if (Status != global::com.zenmerix.async.PlayerTimeoutRequest.Types.PlayerStatus.Reserved) hash ^= Status.GetHashCode();
      if (TurnIndex != 0) hash ^= TurnIndex.GetHashCode();
      if (GameStatus != global::com.zenmerix.async.GameStatus.Reserved) hash ^= GameStatus.GetHashCode();
      hash ^= userData_.GetHashCode();
      hash ^= interruptionData_.GetHashCode();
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
      // Tag 18 is field 2, length-delimited: a 3-byte State writes 0x12, the length 0x03, then the
      // three bytes.
      if (State.Length != 0) {
        output.WriteRawTag(18);
        output.WriteBytes(State);
      }
      // Tag 24 is field 3 as a varint, written only when OffenderId is non-zero.
      if (OffenderId != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(OffenderId);
      }
      // Each Player is written with its own tag 34 and length, and an empty list writes nothing.
      players_.WriteTo(output, _repeated_players_codec);
      // Written as one packed block under tag 42, or not at all when the list is empty.
      nextPlayerIds_.WriteTo(output, _repeated_nextPlayerIds_codec);
      if (Status != global::com.zenmerix.async.PlayerTimeoutRequest.Types.PlayerStatus.Reserved) {
        // Tag 48 is field 6, and the enum is written as its int value.
        output.WriteRawTag(48);
        output.WriteEnum((int) Status);
      }
      if (TurnIndex != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(TurnIndex);
      }
      // Tag 72 is field 9; nothing is ever written under field 8.
      if (GameStatus != global::com.zenmerix.async.GameStatus.Reserved) {
        output.WriteRawTag(72);
        output.WriteEnum((int) GameStatus);
      }
      // Each entry gets its own tag 82 and length, and InterruptionData then follows under tag 90.
      userData_.WriteTo(output, _repeated_userData_codec);
      interruptionData_.WriteTo(output, _repeated_interruptionData_codec);
      // Unknown fields go last, after every declared field.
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
        // One tag byte, the varint length and the bytes themselves; a 200-byte State costs 1 + 2 +
        // 200 = 203.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(State);
      }
      if (OffenderId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OffenderId);
      }
      // For each Player the codec adds its tag, its length prefix and the Player's own encoded
      // size.
      size += players_.CalculateSize(_repeated_players_codec);
      size += nextPlayerIds_.CalculateSize(_repeated_nextPlayerIds_codec);
      if (Status != global::com.zenmerix.async.PlayerTimeoutRequest.Types.PlayerStatus.Reserved) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
      }
      if (TurnIndex != 0) {
        // A negative TurnIndex is sign-extended and takes 10 bytes, so negative values cost more
        // than small positive ones.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TurnIndex);
      }
      if (GameStatus != global::com.zenmerix.async.GameStatus.Reserved) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) GameStatus);
      }
      size += userData_.CalculateSize(_repeated_userData_codec);
      size += interruptionData_.CalculateSize(_repeated_interruptionData_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlayerTimeoutRequest other) {
      if (other == null) {
        return;
      }
      // Singular fields are copied only when other holds a non-default value, so a zero, an empty
      // blob or Reserved in other never clears a value already set here.
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      // A non-empty State replaces ours whole; the two blobs are not concatenated.
      if (other.State.Length != 0) {
        State = other.State;
      }
      if (other.OffenderId != 0) {
        OffenderId = other.OffenderId;
      }
      // All four lists are appended, so merging two messages with one Player each leaves two
      // Players.
      players_.Add(other.players_);
      nextPlayerIds_.Add(other.nextPlayerIds_);
      if (other.Status != global::com.zenmerix.async.PlayerTimeoutRequest.Types.PlayerStatus.Reserved) {
        Status = other.Status;
      }
      if (other.TurnIndex != 0) {
        TurnIndex = other.TurnIndex;
      }
      if (other.GameStatus != global::com.zenmerix.async.GameStatus.Reserved) {
        GameStatus = other.GameStatus;
      }
      userData_.Add(other.userData_);
      interruptionData_.Add(other.interruptionData_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group, so parsing stops here and returns to the caller reading the
      // enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags not listed below, including any for field 8, are stored with their data for
            // later writing.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          // A later tag 18 replaces State entirely rather than adding to it.
          case 18: {
            State = input.ReadBytes();
            break;
          }
          case 24: {
            OffenderId = input.ReadInt32();
            break;
          }
          // Players accepts only tag 34; message lists have no packed form, so there is no second
          // case as the int list has.
          case 34: {
            players_.AddEntriesFrom(input, _repeated_players_codec);
            break;
          }
          // Tag 42 carries a packed block and tag 40 a single varint; both append to
          // NextPlayerIds, so unpacked input still parses.
          case 42:
          case 40: {
            nextPlayerIds_.AddEntriesFrom(input, _repeated_nextPlayerIds_codec);
            break;
          }
          case 48: {
            // The cast keeps status numbers that have no declared member, so they round-trip
            // unchanged.
            Status = (global::com.zenmerix.async.PlayerTimeoutRequest.Types.PlayerStatus) input.ReadEnum();
            break;
          }
          case 56: {
            TurnIndex = input.ReadInt32();
            break;
          }
          // Only tag 72 sets GameStatus, since field 9 is its number.
          case 72: {
            GameStatus = (global::com.zenmerix.async.GameStatus) input.ReadEnum();
            break;
          }
          // Each tag 82 parses one PlayerPregameData and appends it to UserData.
          case 82: {
            userData_.AddEntriesFrom(input, _repeated_userData_codec);
            break;
          }
          // Tag 90 reads the same message type as tag 82 but appends to InterruptionData.
          case 90: {
            interruptionData_.AddEntriesFrom(input, _repeated_interruptionData_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the PlayerTimeoutRequest message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Shared by both this message and PlayerReplacedRequest.Status, so changing a member here
      /// changes how both read and write status. Members 1 to 5 go on the wire as those integers,
      /// and Reserved = 0 is the unset default that is never written.
      /// </summary>
      public enum PlayerStatus {
        /// <summary>
        /// Marking Reserved obsolete makes code that names it raise warning 0612, while the methods
        /// above still compare against it as the unset value.
        /// </summary>
        [global::System.ObsoleteAttribute]
        [pbr::OriginalName("RESERVED")] Reserved = 0,
        [pbr::OriginalName("TIMEOUT")] Timeout = 1,
        [pbr::OriginalName("FORFEIT")] Forfeit = 2,
        [pbr::OriginalName("LEFT")] Left = 3,
        [pbr::OriginalName("ROBOT")] Robot = 4,
        [pbr::OriginalName("IDLE")] Idle = 5,
      }

    }
    #endregion

  }

}

#endregion Designer generated code
