/*
 * Holds one game's status snapshot as a Protocol Buffers message. It carries a game id, a status
 * enum, two opaque byte payloads, turn counters and timing values, many int lists, and single or
 * repeated nested messages, including the PlayerClock type declared inside it. Bytes come in
 * through MergeFrom(CodedInputStream), which sends each wire tag to its field, and go out through
 * WriteTo, which emits fields in ascending field-number order. CalculateSize must count exactly
 * the bytes WriteTo emits, because length prefixes are built from it. Clone makes deep copies,
 * Equals and GetHashCode cover every field, and unrecognised tags are kept in _unknownFields and
 * written back after the known fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

#region Messages
public sealed partial class StatusReport : pb::IMessage<StatusReport> {
  /// <summary>
  /// Shared parser whose factory yields an empty StatusReport. Parser.ParseFrom fills that instance
  /// by calling MergeFrom(CodedInputStream), so every parsed report starts from field defaults.
  /// </summary>
  private static readonly pb::MessageParser<StatusReport> _parser = new pb::MessageParser<StatusReport>(() => new StatusReport());
  /// <summary>
  /// Stays null until the reader meets a tag that no case of the switch handles. Such fields are
  /// kept here so that WriteTo re-emits them, and a report from a newer schema survives a
  /// read-and-write round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<StatusReport> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // The index 1 must match this message's position among the top-level messages described by
    // AsyncReflection; a wrong index would hand out another message's descriptor.
    get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // Satisfies the interface by returning the same static descriptor, so instance and type
    // lookups agree.
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public StatusReport() {
    // OnConstruction is a partial method; with no implementing part, the call is removed at
    // compile time and costs nothing.
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public StatusReport(StatusReport other) : this() {
    gameId_ = other.gameId_;
    status_ = other.status_;
    // ByteString instances are immutable, so sharing the reference is enough to keep the two
    // reports independent.
    data_ = other.data_;
    turnId_ = other.turnId_;
    // RepeatedField.Clone copies the list and also clones each element that is itself a message,
    // as in players_ and clock_, so nested entries are not shared either.
    nextPlayerIds_ = other.nextPlayerIds_.Clone();
    players_ = other.players_.Clone();
    rankingUpdate_ = other.rankingUpdate_.Clone();
    achievementsAwarded_ = other.achievementsAwarded_.Clone();
    turnTimeout_ = other.turnTimeout_;
    startTurnTime_ = other.startTurnTime_;
    turnIndex_ = other.turnIndex_;
    forfeiters_ = other.forfeiters_.Clone();
    timedOutPlayers_ = other.timedOutPlayers_.Clone();
    // A null configuration stays null rather than becoming an empty message, which keeps "absent"
    // distinct from "present but empty" for WriteTo and Equals.
    configuration_ = other.configuration_ != null ? other.configuration_.Clone() : null;
    clock_ = other.clock_.Clone();
    activePlayer_ = other.activePlayer_;
    leftPlayers_ = other.leftPlayers_.Clone();
    userData_ = other.userData_.Clone();
    invitation_ = other.invitation_ != null ? other.invitation_.Clone() : null;
    gameCreatedAt_ = other.gameCreatedAt_;
    playerUserDataUpdated_ = other.playerUserDataUpdated_.Clone();
    summaryData_ = other.summaryData_;
    outcomeNotSeen_ = other.outcomeNotSeen_.Clone();
    karmaUpdate_ = other.karmaUpdate_.Clone();
    interruptionWindowDuration_ = other.interruptionWindowDuration_;
    interruptionPlayer_ = other.interruptionPlayer_.Clone();
    interruptionRemainingDuration_ = other.interruptionRemainingDuration_;
    interruptionData_ = other.interruptionData_.Clone();
    playerUserDataRequired_ = other.playerUserDataRequired_.Clone();
    idlePlayers_ = other.idlePlayers_.Clone();
    // UnknownFieldSet.Clone returns null for a null source, so a report with no unknown fields
    // copies to one with none.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public StatusReport Clone() {
    // Clone is the public entry point to the copy constructor above and returns an independent
    // deep copy.
    return new StatusReport(this);
  }

  /// <summary>Field number for the "gameId" field.</summary>
  public const int GameIdFieldNumber = 1;
  private long gameId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long GameId {
    get { return gameId_; }
    set {
      gameId_ = value;
    }
  }

  /// <summary>Field number for the "status" field.</summary>
  public const int StatusFieldNumber = 2;
  /// <summary>
  /// Reserved (0) is the zero value. A report with that status writes no status field at all.
  /// </summary>
  private global::com.zenmerix.async.GameStatus status_ = global::com.zenmerix.async.GameStatus.Reserved;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::com.zenmerix.async.GameStatus Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  /// <summary>Field number for the "data" field.</summary>
  public const int DataFieldNumber = 3;
  /// <summary>
  /// Starts as ByteString.Empty rather than null, so the Data.Length checks in WriteTo,
  /// CalculateSize and GetHashCode never meet a null.
  /// </summary>
  private pb::ByteString data_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString Data {
    get { return data_; }
    set {
      // CheckNotNull throws ArgumentNullException for null, which keeps the non-null invariant;
      // clear the field by assigning ByteString.Empty instead.
      data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "turnId" field.</summary>
  public const int TurnIdFieldNumber = 4;
  private int turnId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int TurnId {
    get { return turnId_; }
    set {
      turnId_ = value;
    }
  }

  /// <summary>Field number for the "nextPlayerIds" field.</summary>
  public const int NextPlayerIdsFieldNumber = 5;
  /// <summary>
  /// Tag 42 is (5 &lt;&lt; 3) | 2, the length-delimited wire type, so the list is written packed:
  /// one tag, one byte length, then all varints. The reader accepts this form and the unpacked form
  /// with tag 40.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_nextPlayerIds_codec
      = pb::FieldCodec.ForInt32(42);
  /// <summary>
  /// Read-only list with no setter; callers change it in place with Add, Clear or indexers, and
  /// MergeFrom appends to it.
  /// </summary>
  private readonly pbc::RepeatedField<int> nextPlayerIds_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> NextPlayerIds {
    get { return nextPlayerIds_; }
  }

  /// <summary>Field number for the "players" field.</summary>
  public const int PlayersFieldNumber = 6;
  /// <summary>
  /// Tag 50 is (6 &lt;&lt; 3) | 2. Message lists are never packed, so each Player is written with
  /// its own tag and length prefix.
  /// </summary>
  private static readonly pb::FieldCodec<global::com.zenmerix.Player> _repeated_players_codec
      = pb::FieldCodec.ForMessage(50, global::com.zenmerix.Player.Parser);
  private readonly pbc::RepeatedField<global::com.zenmerix.Player> players_ = new pbc::RepeatedField<global::com.zenmerix.Player>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::com.zenmerix.Player> Players {
    get { return players_; }
  }

  /// <summary>Field number for the "rankingUpdate" field.</summary>
  public const int RankingUpdateFieldNumber = 7;
  /// <summary>
  /// Tag 58 is (7 &lt;&lt; 3) | 2; each ranking entry is written as a separate length-delimited
  /// record.
  /// </summary>
  private static readonly pb::FieldCodec<global::com.zenmerix.PlayerRankingUpdate> _repeated_rankingUpdate_codec
      = pb::FieldCodec.ForMessage(58, global::com.zenmerix.PlayerRankingUpdate.Parser);
  private readonly pbc::RepeatedField<global::com.zenmerix.PlayerRankingUpdate> rankingUpdate_ = new pbc::RepeatedField<global::com.zenmerix.PlayerRankingUpdate>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::com.zenmerix.PlayerRankingUpdate> RankingUpdate {
    get { return rankingUpdate_; }
  }

  /// <summary>Field number for the "achievementsAwarded" field.</summary>
  public const int AchievementsAwardedFieldNumber = 8;
  /// <summary>
  /// Tag 66 is (8 &lt;&lt; 3) | 2; each achievement entry is written as a separate record.
  /// </summary>
  private static readonly pb::FieldCodec<global::com.zenmerix.PlayerAchievementUpdate> _repeated_achievementsAwarded_codec
      = pb::FieldCodec.ForMessage(66, global::com.zenmerix.PlayerAchievementUpdate.Parser);
  private readonly pbc::RepeatedField<global::com.zenmerix.PlayerAchievementUpdate> achievementsAwarded_ = new pbc::RepeatedField<global::com.zenmerix.PlayerAchievementUpdate>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::com.zenmerix.PlayerAchievementUpdate> AchievementsAwarded {
    get { return achievementsAwarded_; }
  }

  /// <summary>Field number for the "turnTimeout" field.</summary>
  public const int TurnTimeoutFieldNumber = 9;
  private int turnTimeout_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.ObsoleteAttribute]
  public int TurnTimeout {
    get { return turnTimeout_; }
    set {
      turnTimeout_ = value;
    }
  }

  /// <summary>Field number for the "startTurnTime" field.</summary>
  public const int StartTurnTimeFieldNumber = 10;
  private long startTurnTime_;
  /// <summary>
  /// Also obsolete, but still compared, hashed, written and merged like any other scalar.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.ObsoleteAttribute]
  public long StartTurnTime {
    get { return startTurnTime_; }
    set {
      startTurnTime_ = value;
    }
  }

  /// <summary>Field number for the "turnIndex" field.</summary>
  public const int TurnIndexFieldNumber = 11;
  private int turnIndex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int TurnIndex {
    get { return turnIndex_; }
    set {
      turnIndex_ = value;
    }
  }

  /// <summary>Field number for the "forfeiters" field.</summary>
  public const int ForfeitersFieldNumber = 12;
  /// <summary>
  /// Tag 98 is (12 &lt;&lt; 3) | 2, the packed form; the reader also takes the unpacked tag 96.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_forfeiters_codec
      = pb::FieldCodec.ForInt32(98);
  private readonly pbc::RepeatedField<int> forfeiters_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> Forfeiters {
    get { return forfeiters_; }
  }

  /// <summary>Field number for the "timedOutPlayers" field.</summary>
  public const int TimedOutPlayersFieldNumber = 13;
  /// <summary>
  /// Tag 106 is (13 &lt;&lt; 3) | 2; the unpacked tag 104 is accepted as well.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_timedOutPlayers_codec
      = pb::FieldCodec.ForInt32(106);
  private readonly pbc::RepeatedField<int> timedOutPlayers_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> TimedOutPlayers {
    get { return timedOutPlayers_; }
  }

  /// <summary>Field number for the "configuration" field.</summary>
  public const int ConfigurationFieldNumber = 14;
  /// <summary>
  /// Null means the field is absent. Only a non-null value is written, hashed or merged, and the
  /// reader creates an instance the first time tag 114 appears.
  /// </summary>
  private global::com.zenmerix.async.GameConfiguration configuration_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::com.zenmerix.async.GameConfiguration Configuration {
    get { return configuration_; }
    set {
      configuration_ = value;
    }
  }

  /// <summary>Field number for the "clock" field.</summary>
  public const int ClockFieldNumber = 15;
  /// <summary>
  /// Tag 122 is (15 &lt;&lt; 3) | 2, the last field number whose tag fits in one byte; every field
  /// from 16 on needs a two-byte tag.
  /// </summary>
  private static readonly pb::FieldCodec<global::com.zenmerix.async.StatusReport.Types.PlayerClock> _repeated_clock_codec
      = pb::FieldCodec.ForMessage(122, global::com.zenmerix.async.StatusReport.Types.PlayerClock.Parser);
  private readonly pbc::RepeatedField<global::com.zenmerix.async.StatusReport.Types.PlayerClock> clock_ = new pbc::RepeatedField<global::com.zenmerix.async.StatusReport.Types.PlayerClock>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::com.zenmerix.async.StatusReport.Types.PlayerClock> Clock {
    get { return clock_; }
  }

  /// <summary>Field number for the "activePlayer" field.</summary>
  public const int ActivePlayerFieldNumber = 16;
  private int activePlayer_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ActivePlayer {
    get { return activePlayer_; }
    set {
      activePlayer_ = value;
    }
  }

  /// <summary>Field number for the "leftPlayers" field.</summary>
  public const int LeftPlayersFieldNumber = 17;
  /// <summary>
  /// Tag 138 is (17 &lt;&lt; 3) | 2. Since it exceeds 127, the codec writes it as the two varint
  /// bytes 138 and 1.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_leftPlayers_codec
      = pb::FieldCodec.ForInt32(138);
  private readonly pbc::RepeatedField<int> leftPlayers_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> LeftPlayers {
    get { return leftPlayers_; }
  }

  /// <summary>Field number for the "userData" field.</summary>
  public const int UserDataFieldNumber = 18;
  /// <summary>
  /// Tag 146 is (18 &lt;&lt; 3) | 2; each entry is a separate length-delimited record.
  /// </summary>
  private static readonly pb::FieldCodec<global::com.zenmerix.async.PlayerPregameData> _repeated_userData_codec
      = pb::FieldCodec.ForMessage(146, global::com.zenmerix.async.PlayerPregameData.Parser);
  private readonly pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData> userData_ = new pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData> UserData {
    get { return userData_; }
  }

  /// <summary>Field number for the "invitation" field.</summary>
  public const int InvitationFieldNumber = 19;
  /// <summary>
  /// Same presence rule as configuration_: null means absent and is neither written nor hashed.
  /// </summary>
  private global::com.zenmerix.async.InvitationDetails invitation_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::com.zenmerix.async.InvitationDetails Invitation {
    get { return invitation_; }
    set {
      invitation_ = value;
    }
  }

  /// <summary>Field number for the "gameCreatedAt" field.</summary>
  public const int GameCreatedAtFieldNumber = 20;
  private long gameCreatedAt_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long GameCreatedAt {
    get { return gameCreatedAt_; }
    set {
      gameCreatedAt_ = value;
    }
  }

  /// <summary>Field number for the "playerUserDataUpdated" field.</summary>
  public const int PlayerUserDataUpdatedFieldNumber = 21;
  /// <summary>
  /// Tag 170 is (21 &lt;&lt; 3) | 2, written as the varint bytes 170 and 1; the reader also accepts
  /// the unpacked tag 168.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_playerUserDataUpdated_codec
      = pb::FieldCodec.ForInt32(170);
  private readonly pbc::RepeatedField<int> playerUserDataUpdated_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> PlayerUserDataUpdated {
    get { return playerUserDataUpdated_; }
  }

  /// <summary>Field number for the "summaryData" field.</summary>
  public const int SummaryDataFieldNumber = 22;
  /// <summary>
  /// Like data_, it starts as ByteString.Empty so that the length checks elsewhere are always
  /// valid.
  /// </summary>
  private pb::ByteString summaryData_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString SummaryData {
    get { return summaryData_; }
    set {
      summaryData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "outcomeNotSeen" field.</summary>
  public const int OutcomeNotSeenFieldNumber = 23;
  /// <summary>
  /// Tag 186 is (23 &lt;&lt; 3) | 2; the unpacked tag 184 is also read.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_outcomeNotSeen_codec
      = pb::FieldCodec.ForInt32(186);
  private readonly pbc::RepeatedField<int> outcomeNotSeen_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> OutcomeNotSeen {
    get { return outcomeNotSeen_; }
  }

  /// <summary>Field number for the "karmaUpdate" field.</summary>
  public const int KarmaUpdateFieldNumber = 24;
  /// <summary>
  /// Tag 194 is (24 &lt;&lt; 3) | 2; each karma entry is written as its own record.
  /// </summary>
  private static readonly pb::FieldCodec<global::com.zenmerix.async.KarmaUpdate> _repeated_karmaUpdate_codec
      = pb::FieldCodec.ForMessage(194, global::com.zenmerix.async.KarmaUpdate.Parser);
  private readonly pbc::RepeatedField<global::com.zenmerix.async.KarmaUpdate> karmaUpdate_ = new pbc::RepeatedField<global::com.zenmerix.async.KarmaUpdate>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::com.zenmerix.async.KarmaUpdate> KarmaUpdate {
    get { return karmaUpdate_; }
  }

  /// <summary>Field number for the "interruptionWindowDuration" field.</summary>
  public const int InterruptionWindowDurationFieldNumber = 25;
  private int interruptionWindowDuration_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int InterruptionWindowDuration {
    get { return interruptionWindowDuration_; }
    set {
      interruptionWindowDuration_ = value;
    }
  }

  /// <summary>Field number for the "interruptionPlayer" field.</summary>
  public const int InterruptionPlayerFieldNumber = 26;
  /// <summary>
  /// Tag 210 is (26 &lt;&lt; 3) | 2; the unpacked tag 208 is also read.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_interruptionPlayer_codec
      = pb::FieldCodec.ForInt32(210);
  private readonly pbc::RepeatedField<int> interruptionPlayer_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> InterruptionPlayer {
    get { return interruptionPlayer_; }
  }

  /// <summary>Field number for the "interruptionRemainingDuration" field.</summary>
  public const int InterruptionRemainingDurationFieldNumber = 27;
  private int interruptionRemainingDuration_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int InterruptionRemainingDuration {
    get { return interruptionRemainingDuration_; }
    set {
      interruptionRemainingDuration_ = value;
    }
  }

  /// <summary>Field number for the "interruptionData" field.</summary>
  public const int InterruptionDataFieldNumber = 28;
  /// <summary>
  /// Tag 226 is (28 &lt;&lt; 3) | 2. It uses the same element type as userData_ but is a separate
  /// field with its own list.
  /// </summary>
  private static readonly pb::FieldCodec<global::com.zenmerix.async.PlayerPregameData> _repeated_interruptionData_codec
      = pb::FieldCodec.ForMessage(226, global::com.zenmerix.async.PlayerPregameData.Parser);
  private readonly pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData> interruptionData_ = new pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData> InterruptionData {
    get { return interruptionData_; }
  }

  /// <summary>Field number for the "playerUserDataRequired" field.</summary>
  public const int PlayerUserDataRequiredFieldNumber = 29;
  /// <summary>
  /// Tag 234 is (29 &lt;&lt; 3) | 2; the unpacked tag 232 is also read.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_playerUserDataRequired_codec
      = pb::FieldCodec.ForInt32(234);
  private readonly pbc::RepeatedField<int> playerUserDataRequired_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> PlayerUserDataRequired {
    get { return playerUserDataRequired_; }
  }

  /// <summary>Field number for the "idlePlayers" field.</summary>
  public const int IdlePlayersFieldNumber = 30;
  /// <summary>
  /// Tag 242 is (30 &lt;&lt; 3) | 2; the unpacked tag 240 is also read.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_idlePlayers_codec
      = pb::FieldCodec.ForInt32(242);
  private readonly pbc::RepeatedField<int> idlePlayers_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> IdlePlayers {
    get { return idlePlayers_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The `as` cast turns any object that is not a StatusReport into null, which the typed
    // overload answers with false.
    return Equals(other as StatusReport);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(StatusReport other) {
    // Checking null first means a report never equals null, and the reference check skips the
    // field walk when both sides are the same object.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (GameId != other.GameId) return false;
    if (Status != other.Status) return false;
    // ByteString overloads == to compare contents, so two distinct instances holding the same
    // bytes are equal.
    if (Data != other.Data) return false;
    if (TurnId != other.TurnId) return false;
    // RepeatedField.Equals compares element by element in order, so [1, 2] and [2, 1] make two
    // reports unequal.
    if(!nextPlayerIds_.Equals(other.nextPlayerIds_)) return false;
    if(!players_.Equals(other.players_)) return false;
    if(!rankingUpdate_.Equals(other.rankingUpdate_)) return false;
    if(!achievementsAwarded_.Equals(other.achievementsAwarded_)) return false;
    if (TurnTimeout != other.TurnTimeout) return false;
    if (StartTurnTime != other.StartTurnTime) return false;
    if (TurnIndex != other.TurnIndex) return false;
    if(!forfeiters_.Equals(other.forfeiters_)) return false;
    if(!timedOutPlayers_.Equals(other.timedOutPlayers_)) return false;
    // The static object.Equals treats two nulls as equal and a null against an instance as
    // unequal, then falls back to the message's own Equals.
    if (!object.Equals(Configuration, other.Configuration)) return false;
    if(!clock_.Equals(other.clock_)) return false;
    if (ActivePlayer != other.ActivePlayer) return false;
    if(!leftPlayers_.Equals(other.leftPlayers_)) return false;
    if(!userData_.Equals(other.userData_)) return false;
    if (!object.Equals(Invitation, other.Invitation)) return false;
    if (GameCreatedAt != other.GameCreatedAt) return false;
    if(!playerUserDataUpdated_.Equals(other.playerUserDataUpdated_)) return false;
    if (SummaryData != other.SummaryData) return false;
    if(!outcomeNotSeen_.Equals(other.outcomeNotSeen_)) return false;
    if(!karmaUpdate_.Equals(other.karmaUpdate_)) return false;
    if (InterruptionWindowDuration != other.InterruptionWindowDuration) return false;
    if(!interruptionPlayer_.Equals(other.interruptionPlayer_)) return false;
    if (InterruptionRemainingDuration != other.InterruptionRemainingDuration) return false;
    if(!interruptionData_.Equals(other.interruptionData_)) return false;
    if(!playerUserDataRequired_.Equals(other.playerUserDataRequired_)) return false;
    if(!idlePlayers_.Equals(other.idlePlayers_)) return false;
    // Unknown fields take part as well, so reports that match on every known field but carried
    // different unrecognised data still compare unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each field's hash. Scalars at their default are skipped, which keeps
    // the hash consistent with Equals, since a default value contributes nothing on either side.
    int hash = 1;
    if (GameId != 0L) hash ^= GameId.GetHashCode();
    if (Status != global::com.zenmerix.async.GameStatus.Reserved) hash ^= Status.GetHashCode();
    if (Data.Length != 0) hash ^= Data.GetHashCode();
    if (TurnId != 0) hash ^= TurnId.GetHashCode();
    // Lists are always mixed in, even when empty; an empty list always hashes to the same value,
    // so equal reports still get equal hashes.
    hash ^= nextPlayerIds_.GetHashCode();
    hash ^= players_.GetHashCode();
    hash ^= rankingUpdate_.GetHashCode();
    hash ^= achievementsAwarded_.GetHashCode();
    if (TurnTimeout != 0) hash ^= TurnTimeout.GetHashCode();
    if (StartTurnTime != 0L) hash ^= StartTurnTime.GetHashCode();
    if (TurnIndex != 0) hash ^= TurnIndex.GetHashCode();
    hash ^= forfeiters_.GetHashCode();
    hash ^= timedOutPlayers_.GetHashCode();
    // The null check mirrors Equals: an absent configuration leaves the hash unchanged.
    if (configuration_ != null) hash ^= Configuration.GetHashCode();
    hash ^= clock_.GetHashCode();
    if (ActivePlayer != 0) hash ^= ActivePlayer.GetHashCode();
    hash ^= leftPlayers_.GetHashCode();
    hash ^= userData_.GetHashCode();
    if (invitation_ != null) hash ^= Invitation.GetHashCode();
    if (GameCreatedAt != 0L) hash ^= GameCreatedAt.GetHashCode();
    hash ^= playerUserDataUpdated_.GetHashCode();
    if (SummaryData.Length != 0) hash ^= SummaryData.GetHashCode();
    hash ^= outcomeNotSeen_.GetHashCode();
    hash ^= karmaUpdate_.GetHashCode();
    if (InterruptionWindowDuration != 0) hash ^= InterruptionWindowDuration.GetHashCode();
    hash ^= interruptionPlayer_.GetHashCode();
    if (InterruptionRemainingDuration != 0) hash ^= InterruptionRemainingDuration.GetHashCode();
    hash ^= interruptionData_.GetHashCode();
    hash ^= playerUserDataRequired_.GetHashCode();
    hash ^= idlePlayers_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Renders the message as JSON through the library's diagnostic formatter, meant for logs and
    // debugging output.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Proto3 rule: scalars at their default (0, Reserved, empty bytes) are never written. A reader
    // therefore cannot tell "sent as zero" from "not sent".
    if (GameId != 0L) {
      // Tag 8 is (1 << 3) | 0, the varint wire type, followed by the value as a varint.
      output.WriteRawTag(8);
      output.WriteInt64(GameId);
    }
    if (Status != global::com.zenmerix.async.GameStatus.Reserved) {
      // Tag 16 is (2 << 3) | 0; the enum goes out as its int value in varint form.
      output.WriteRawTag(16);
      output.WriteEnum((int) Status);
    }
    if (Data.Length != 0) {
      // Tag 26 is (3 << 3) | 2; WriteBytes writes a length prefix and then the raw bytes.
      output.WriteRawTag(26);
      output.WriteBytes(Data);
    }
    if (TurnId != 0) {
      // Tag 32 is (4 << 3) | 0. A negative TurnId is sign-extended and takes ten varint bytes.
      output.WriteRawTag(32);
      output.WriteInt32(TurnId);
    }
    // RepeatedField.WriteTo writes nothing for an empty list, and for a packed codec writes the
    // tag, the byte length, and then every value.
    nextPlayerIds_.WriteTo(output, _repeated_nextPlayerIds_codec);
    players_.WriteTo(output, _repeated_players_codec);
    rankingUpdate_.WriteTo(output, _repeated_rankingUpdate_codec);
    achievementsAwarded_.WriteTo(output, _repeated_achievementsAwarded_codec);
    if (TurnTimeout != 0) {
      // Tag 72 is (9 << 3) | 0.
      output.WriteRawTag(72);
      output.WriteInt32(TurnTimeout);
    }
    if (StartTurnTime != 0L) {
      // Tag 80 is (10 << 3) | 0.
      output.WriteRawTag(80);
      output.WriteInt64(StartTurnTime);
    }
    if (TurnIndex != 0) {
      // Tag 88 is (11 << 3) | 0.
      output.WriteRawTag(88);
      output.WriteInt32(TurnIndex);
    }
    forfeiters_.WriteTo(output, _repeated_forfeiters_codec);
    timedOutPlayers_.WriteTo(output, _repeated_timedOutPlayers_codec);
    if (configuration_ != null) {
      // Tag 114 is (14 << 3) | 2; WriteMessage writes the nested message's size as a length prefix
      // before its body.
      output.WriteRawTag(114);
      output.WriteMessage(Configuration);
    }
    clock_.WriteTo(output, _repeated_clock_codec);
    if (ActivePlayer != 0) {
      // Field 16 gives tag (16 << 3) | 0 = 128, which is over 127, so its varint is two bytes: 128
      // (low seven bits 0 plus the continuation bit) and then 1. That is why CalculateSize adds 2
      // here.
      output.WriteRawTag(128, 1);
      output.WriteInt32(ActivePlayer);
    }
    leftPlayers_.WriteTo(output, _repeated_leftPlayers_codec);
    userData_.WriteTo(output, _repeated_userData_codec);
    if (invitation_ != null) {
      // 154 is (19 << 3) | 2; as a varint it takes the bytes 154 and 1.
      output.WriteRawTag(154, 1);
      output.WriteMessage(Invitation);
    }
    if (GameCreatedAt != 0L) {
      // 160 is (20 << 3) | 0, written as the bytes 160 and 1.
      output.WriteRawTag(160, 1);
      output.WriteInt64(GameCreatedAt);
    }
    playerUserDataUpdated_.WriteTo(output, _repeated_playerUserDataUpdated_codec);
    if (SummaryData.Length != 0) {
      // 178 is (22 << 3) | 2, written as the bytes 178 and 1.
      output.WriteRawTag(178, 1);
      output.WriteBytes(SummaryData);
    }
    outcomeNotSeen_.WriteTo(output, _repeated_outcomeNotSeen_codec);
    karmaUpdate_.WriteTo(output, _repeated_karmaUpdate_codec);
    if (InterruptionWindowDuration != 0) {
      // 200 is (25 << 3) | 0, written as the bytes 200 and 1.
      output.WriteRawTag(200, 1);
      output.WriteInt32(InterruptionWindowDuration);
    }
    interruptionPlayer_.WriteTo(output, _repeated_interruptionPlayer_codec);
    if (InterruptionRemainingDuration != 0) {
      // 216 is (27 << 3) | 0, written as the bytes 216 and 1.
      output.WriteRawTag(216, 1);
      output.WriteInt32(InterruptionRemainingDuration);
    }
    interruptionData_.WriteTo(output, _repeated_interruptionData_codec);
    playerUserDataRequired_.WriteTo(output, _repeated_playerUserDataRequired_codec);
    idlePlayers_.WriteTo(output, _repeated_idlePlayers_codec);
    if (_unknownFields != null) {
      // Unknown fields go out last and unchanged, after every known field.
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Uses exactly the same conditions as WriteTo. If the two disagree, length prefixes written
    // around this message no longer match its bytes and readers go out of step.
    int size = 0;
    if (GameId != 0L) {
      // One tag byte plus the varint size. For example, GameId 300 needs 9 bits, so two varint
      // bytes, giving 3; a negative value gives 1 + 10 = 11.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
    }
    if (Status != global::com.zenmerix.async.GameStatus.Reserved) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
    }
    if (Data.Length != 0) {
      // ComputeBytesSize includes the length prefix, so three data bytes count as 1 tag + 1 length
      // + 3 = 5.
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(Data);
    }
    if (TurnId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TurnId);
    }
    // A list's CalculateSize covers its own tags and, for packed codecs, the length prefix; an
    // empty list adds 0.
    size += nextPlayerIds_.CalculateSize(_repeated_nextPlayerIds_codec);
    size += players_.CalculateSize(_repeated_players_codec);
    size += rankingUpdate_.CalculateSize(_repeated_rankingUpdate_codec);
    size += achievementsAwarded_.CalculateSize(_repeated_achievementsAwarded_codec);
    if (TurnTimeout != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TurnTimeout);
    }
    if (StartTurnTime != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(StartTurnTime);
    }
    if (TurnIndex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TurnIndex);
    }
    size += forfeiters_.CalculateSize(_repeated_forfeiters_codec);
    size += timedOutPlayers_.CalculateSize(_repeated_timedOutPlayers_codec);
    if (configuration_ != null) {
      // ComputeMessageSize calls the nested message's CalculateSize and adds the size of its
      // length prefix.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Configuration);
    }
    size += clock_.CalculateSize(_repeated_clock_codec);
    if (ActivePlayer != 0) {
      // Two bytes here, matching the two tag bytes written for field 16 in WriteTo; the same holds
      // for every field numbered 16 or higher.
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(ActivePlayer);
    }
    size += leftPlayers_.CalculateSize(_repeated_leftPlayers_codec);
    size += userData_.CalculateSize(_repeated_userData_codec);
    if (invitation_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(Invitation);
    }
    if (GameCreatedAt != 0L) {
      size += 2 + pb::CodedOutputStream.ComputeInt64Size(GameCreatedAt);
    }
    size += playerUserDataUpdated_.CalculateSize(_repeated_playerUserDataUpdated_codec);
    if (SummaryData.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeBytesSize(SummaryData);
    }
    size += outcomeNotSeen_.CalculateSize(_repeated_outcomeNotSeen_codec);
    size += karmaUpdate_.CalculateSize(_repeated_karmaUpdate_codec);
    if (InterruptionWindowDuration != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(InterruptionWindowDuration);
    }
    size += interruptionPlayer_.CalculateSize(_repeated_interruptionPlayer_codec);
    if (InterruptionRemainingDuration != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(InterruptionRemainingDuration);
    }
    size += interruptionData_.CalculateSize(_repeated_interruptionData_codec);
    size += playerUserDataRequired_.CalculateSize(_repeated_playerUserDataRequired_codec);
    size += idlePlayers_.CalculateSize(_repeated_idlePlayers_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(StatusReport other) {
    // Merging from null does nothing and leaves every field as it was.
    if (other == null) {
      return;
    }
    // Singular scalars are overwritten only when the source holds a non-default value. A merge can
    // therefore never reset a field back to 0, Reserved or empty.
    if (other.GameId != 0L) {
      GameId = other.GameId;
    }
    if (other.Status != global::com.zenmerix.async.GameStatus.Reserved) {
      Status = other.Status;
    }
    if (other.Data.Length != 0) {
      Data = other.Data;
    }
    if (other.TurnId != 0) {
      TurnId = other.TurnId;
    }
    // Lists are appended, not replaced. If this report holds [1, 2] and other holds [2, 3], the
    // result is [1, 2, 2, 3], with duplicates kept.
    nextPlayerIds_.Add(other.nextPlayerIds_);
    players_.Add(other.players_);
    rankingUpdate_.Add(other.rankingUpdate_);
    achievementsAwarded_.Add(other.achievementsAwarded_);
    if (other.TurnTimeout != 0) {
      TurnTimeout = other.TurnTimeout;
    }
    if (other.StartTurnTime != 0L) {
      StartTurnTime = other.StartTurnTime;
    }
    if (other.TurnIndex != 0) {
      TurnIndex = other.TurnIndex;
    }
    forfeiters_.Add(other.forfeiters_);
    timedOutPlayers_.Add(other.timedOutPlayers_);
    // A present nested message is merged field by field into ours, creating an empty one first
    // when ours is absent, so values of ours that the source leaves at default survive.
    if (other.configuration_ != null) {
      if (configuration_ == null) {
        configuration_ = new global::com.zenmerix.async.GameConfiguration();
      }
      Configuration.MergeFrom(other.Configuration);
    }
    clock_.Add(other.clock_);
    if (other.ActivePlayer != 0) {
      ActivePlayer = other.ActivePlayer;
    }
    leftPlayers_.Add(other.leftPlayers_);
    userData_.Add(other.userData_);
    if (other.invitation_ != null) {
      if (invitation_ == null) {
        invitation_ = new global::com.zenmerix.async.InvitationDetails();
      }
      Invitation.MergeFrom(other.Invitation);
    }
    if (other.GameCreatedAt != 0L) {
      GameCreatedAt = other.GameCreatedAt;
    }
    playerUserDataUpdated_.Add(other.playerUserDataUpdated_);
    if (other.SummaryData.Length != 0) {
      SummaryData = other.SummaryData;
    }
    outcomeNotSeen_.Add(other.outcomeNotSeen_);
    karmaUpdate_.Add(other.karmaUpdate_);
    if (other.InterruptionWindowDuration != 0) {
      InterruptionWindowDuration = other.InterruptionWindowDuration;
    }
    interruptionPlayer_.Add(other.interruptionPlayer_);
    if (other.InterruptionRemainingDuration != 0) {
      InterruptionRemainingDuration = other.InterruptionRemainingDuration;
    }
    interruptionData_.Add(other.interruptionData_);
    playerUserDataRequired_.Add(other.playerUserDataRequired_);
    idlePlayers_.Add(other.idlePlayers_);
    // Unknown fields from both sides are combined, so data neither side understands is carried
    // forward.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    // Reads tags until ReadTag returns 0 at the end of the input or the current length limit.
    // Since this merges into the existing instance, parse into a fresh report unless combining is
    // intended.
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed, including a known field number arriving with an unexpected wire
          // type, is stored as an unknown field instead of failing the parse.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // When a scalar tag occurs more than once, each read overwrites the last, so the final
          // occurrence wins.
          GameId = input.ReadInt64();
          break;
        }
        case 16: {
          // The int is cast to the enum without a range check, so a number with no named
          // GameStatus member is kept as that raw value.
          status_ = (global::com.zenmerix.async.GameStatus) input.ReadEnum();
          break;
        }
        case 26: {
          Data = input.ReadBytes();
          break;
        }
        case 32: {
          TurnId = input.ReadInt32();
          break;
        }
        // Both forms are accepted: 42 carries a packed run and 40 a single varint. AddEntriesFrom
        // picks how to decode from the tag's wire type.
        case 42:
        case 40: {
          nextPlayerIds_.AddEntriesFrom(input, _repeated_nextPlayerIds_codec);
          break;
        }
        case 50: {
          // Each occurrence of tag 50 parses one Player and appends it.
          players_.AddEntriesFrom(input, _repeated_players_codec);
          break;
        }
        case 58: {
          rankingUpdate_.AddEntriesFrom(input, _repeated_rankingUpdate_codec);
          break;
        }
        case 66: {
          achievementsAwarded_.AddEntriesFrom(input, _repeated_achievementsAwarded_codec);
          break;
        }
        case 72: {
          TurnTimeout = input.ReadInt32();
          break;
        }
        case 80: {
          StartTurnTime = input.ReadInt64();
          break;
        }
        case 88: {
          TurnIndex = input.ReadInt32();
          break;
        }
        case 98:
        case 96: {
          forfeiters_.AddEntriesFrom(input, _repeated_forfeiters_codec);
          break;
        }
        case 106:
        case 104: {
          timedOutPlayers_.AddEntriesFrom(input, _repeated_timedOutPlayers_codec);
          break;
        }
        case 114: {
          // Reusing the existing instance means a repeated tag 114 merges into the earlier
          // configuration instead of replacing it.
          if (configuration_ == null) {
            configuration_ = new global::com.zenmerix.async.GameConfiguration();
          }
          input.ReadMessage(configuration_);
          break;
        }
        case 122: {
          clock_.AddEntriesFrom(input, _repeated_clock_codec);
          break;
        }
        // ReadTag has already decoded the two bytes 128 and 1 into the single tag value 128.
        case 128: {
          ActivePlayer = input.ReadInt32();
          break;
        }
        case 138:
        case 136: {
          leftPlayers_.AddEntriesFrom(input, _repeated_leftPlayers_codec);
          break;
        }
        case 146: {
          userData_.AddEntriesFrom(input, _repeated_userData_codec);
          break;
        }
        case 154: {
          // Same reuse rule as configuration: a second invitation record merges into the first.
          if (invitation_ == null) {
            invitation_ = new global::com.zenmerix.async.InvitationDetails();
          }
          input.ReadMessage(invitation_);
          break;
        }
        case 160: {
          GameCreatedAt = input.ReadInt64();
          break;
        }
        case 170:
        case 168: {
          playerUserDataUpdated_.AddEntriesFrom(input, _repeated_playerUserDataUpdated_codec);
          break;
        }
        case 178: {
          // Bytes fields follow the last-wins rule; a later occurrence replaces the whole value.
          SummaryData = input.ReadBytes();
          break;
        }
        case 186:
        case 184: {
          outcomeNotSeen_.AddEntriesFrom(input, _repeated_outcomeNotSeen_codec);
          break;
        }
        case 194: {
          karmaUpdate_.AddEntriesFrom(input, _repeated_karmaUpdate_codec);
          break;
        }
        case 200: {
          InterruptionWindowDuration = input.ReadInt32();
          break;
        }
        case 210:
        case 208: {
          interruptionPlayer_.AddEntriesFrom(input, _repeated_interruptionPlayer_codec);
          break;
        }
        case 216: {
          InterruptionRemainingDuration = input.ReadInt32();
          break;
        }
        case 226: {
          interruptionData_.AddEntriesFrom(input, _repeated_interruptionData_codec);
          break;
        }
        case 234:
        case 232: {
          playerUserDataRequired_.AddEntriesFrom(input, _repeated_playerUserDataRequired_codec);
          break;
        }
        case 242:
        case 240: {
          idlePlayers_.AddEntriesFrom(input, _repeated_idlePlayers_codec);
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the StatusReport message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static partial class Types {
    public sealed partial class PlayerClock : pb::IMessage<PlayerClock> {
      /// <summary>
      /// Per-entry parser used by the clock codec of StatusReport; each record becomes a fresh
      /// PlayerClock.
      /// </summary>
      private static readonly pb::MessageParser<PlayerClock> _parser = new pb::MessageParser<PlayerClock>(() => new PlayerClock());
      /// <summary>
      /// Follows the same unknown-field rule as the outer message: null until an unhandled tag is
      /// read.
      /// </summary>
      private pb::UnknownFieldSet _unknownFields;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<PlayerClock> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        // Index 0 must be this type's position among the nested types of StatusReport's
        // descriptor.
        get { return global::com.zenmerix.async.StatusReport.Descriptor.NestedTypes[0]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public PlayerClock() {
        OnConstruction();
      }

      partial void OnConstruction();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public PlayerClock(PlayerClock other) : this() {
        playerId_ = other.playerId_;
        clock_ = other.clock_ != null ? other.clock_.Clone() : null;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public PlayerClock Clone() {
        return new PlayerClock(this);
      }

      /// <summary>Field number for the "playerId" field.</summary>
      public const int PlayerIdFieldNumber = 1;
      private int playerId_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int PlayerId {
        get { return playerId_; }
        set {
          playerId_ = value;
        }
      }

      /// <summary>Field number for the "clock" field.</summary>
      public const int ClockFieldNumber = 2;
      /// <summary>
      /// Null means no clock was sent; WriteTo, CalculateSize and GetHashCode all skip it in that
      /// case.
      /// </summary>
      private global::com.zenmerix.async.GameClock clock_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::com.zenmerix.async.GameClock Clock {
        get { return clock_; }
        set {
          clock_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override bool Equals(object other) {
        // Anything that is not a PlayerClock becomes null through the cast and compares unequal.
        return Equals(other as PlayerClock);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool Equals(PlayerClock other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (PlayerId != other.PlayerId) return false;
        // object.Equals makes two absent clocks equal and an absent clock unequal to a present
        // one.
        if (!object.Equals(Clock, other.Clock)) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        // Same scheme as the outer hash: start at 1 and XOR in only non-default values.
        int hash = 1;
        if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
        if (clock_ != null) hash ^= Clock.GetHashCode();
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
          // Tag 8 is (1 << 3) | 0 for the varint player id.
          output.WriteRawTag(8);
          output.WriteInt32(PlayerId);
        }
        if (clock_ != null) {
          // Tag 18 is (2 << 3) | 2, followed by the clock's length and body.
          output.WriteRawTag(18);
          output.WriteMessage(Clock);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        int size = 0;
        if (PlayerId != 0) {
          // Both fields have one-byte tags, so each adds 1 plus its value or message size.
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerId);
        }
        if (clock_ != null) {
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(Clock);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(PlayerClock other) {
        if (other == null) {
          return;
        }
        // A zero PlayerId in the source leaves the current one in place, as with the outer
        // scalars.
        if (other.PlayerId != 0) {
          PlayerId = other.PlayerId;
        }
        if (other.clock_ != null) {
          // An absent target clock is created empty and then merged into, not replaced by the
          // source's instance.
          if (clock_ == null) {
            clock_ = new global::com.zenmerix.async.GameClock();
          }
          Clock.MergeFrom(other.Clock);
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              // Unhandled tags are kept so that they can be written back unchanged.
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
              break;
            case 8: {
              PlayerId = input.ReadInt32();
              break;
            }
            case 18: {
              // An existing clock is reused, so repeated tag 18 records merge together.
              if (clock_ == null) {
                clock_ = new global::com.zenmerix.async.GameClock();
              }
              input.ReadMessage(clock_);
              break;
            }
          }
        }
      }

    }

  }
  #endregion

}

#endregion Messages

}

#endregion Designer generated code
