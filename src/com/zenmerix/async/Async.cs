/*
 * Declares six protobuf message classes for the observer side of an asynchronous game service. The
 * first three handle the observable game list: a subscribe or unsubscribe flag, a matching
 * confirmation flag, and the list itself as opaque bytes. The last three handle watching one game:
 * start and stop requests keyed by a 64-bit game id, and a reply with that id, a status code and
 * an optional nested StatusReport. Incoming bytes go through each class's static Parser into
 * MergeFrom(CodedInputStream), which fills known fields and keeps unrecognised ones. Outgoing data
 * goes through CalculateSize and WriteTo, which skip default-valued fields and then append the
 * kept unknown fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

#region Messages
/// <summary>
/// Carries one boolean, field 1. Because false is the default and is never written, an unsubscribe
/// message (Subscribe = false) has no fields and serialises to zero bytes.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class SubscribeToObservableGameListRequest : pb::IMessage<SubscribeToObservableGameListRequest> {
  /// <summary>
  /// One parser is shared by every caller of this type. Its factory lambda builds a fresh empty
  /// instance for each parse, and the parser then fills that instance through
  /// MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<SubscribeToObservableGameListRequest> _parser = new pb::MessageParser<SubscribeToObservableGameListRequest>(() => new SubscribeToObservableGameListRequest());
  /// <summary>
  /// Stays null until a tag this class does not know is read. Anything stored here is cloned,
  /// compared, hashed, sized and written back, so unknown data survives a parse-and-write round
  /// trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<SubscribeToObservableGameListRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this type by position 95 in the message list of AsyncReflection.Descriptor. The six
    // classes here use positions 95 to 100 in order, so each index must match that descriptor's
    // ordering.
    get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[95]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // Serves the non-generic IMessage interface by returning the same static descriptor, so
    // reflection-based code sees one descriptor per type.
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SubscribeToObservableGameListRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SubscribeToObservableGameListRequest(SubscribeToObservableGameListRequest other) : this() {
    // The bool is copied by value. The unknown-field set is cloned on the next line so the copy
    // and the source do not share one mutable set.
    subscribe_ = other.subscribe_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SubscribeToObservableGameListRequest Clone() {
    // Delegates to the copy constructor, so the clone is independent of this instance.
    return new SubscribeToObservableGameListRequest(this);
  }

  /// <summary>Field number for the "subscribe" field.</summary>
  public const int SubscribeFieldNumber = 1;
  private bool subscribe_;
  /// <summary>
  /// Subscribe or unsubscibe to the list of observable games. If you subscribe, you will
  /// automatically receive the complete list of all observable games and all updates to it.
  /// When you unsubscribe, you will no longer receive updates.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Subscribe {
    get { return subscribe_; }
    set {
      subscribe_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    // The as-cast turns any object of another type into null, and the typed overload then returns
    // false.
    return Equals(other as SubscribeToObservableGameListRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(SubscribeToObservableGameListRequest other) {
    // A null argument is never equal. Comparing with itself returns true early, before any field
    // is read.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Subscribe != other.Subscribe) return false;
    // Unknown fields count toward equality, so two messages with the same Subscribe value but
    // different unknown data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only non-default fields. Example: Subscribe true hashes as 1, so 1 ^
    // 1 gives 0 when there are no unknown fields, while an all-default message keeps 1.
    int hash = 1;
    if (Subscribe != false) hash ^= Subscribe.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    // Renders the message as diagnostic JSON text for logging and debugging. It is not the binary
    // wire form that WriteTo produces.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Tag 8 is field number 1 shifted left by three with wire type 0 (varint). A false value is
    // left out entirely, matching CalculateSize.
    if (Subscribe != false) {
      output.WriteRawTag(8);
      output.WriteBool(Subscribe);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (Subscribe != false) {
      // One byte for the tag and one for the bool varint, so a true value adds exactly 2 bytes.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(SubscribeToObservableGameListRequest other) {
    // A null source leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only a true value is copied over. Merging a message whose flag is false can therefore never
    // reset a true flag to false.
    if (other.Subscribe != false) {
      Subscribe = other.Subscribe;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Reads tags until ReadTag returns 0 at the end of the input. Each known tag reads its value,
    // and every other tag is routed to the unknown-field set.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // If tag 8 appears more than once, the last value read wins.
          Subscribe = input.ReadBool();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Has the same single-boolean wire layout as the subscribe request, tag 8 for field 1, but its own
/// descriptor at position 96. The two types can only be told apart by the descriptor or by the
/// context in which they are received.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class SubscribedToObservableGameListRequest : pb::IMessage<SubscribedToObservableGameListRequest> {
  private static readonly pb::MessageParser<SubscribedToObservableGameListRequest> _parser = new pb::MessageParser<SubscribedToObservableGameListRequest>(() => new SubscribedToObservableGameListRequest());
  private pb::UnknownFieldSet _unknownFields;
  
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<SubscribedToObservableGameListRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Position 96 in the shared message list; it must stay in step with the reflection
    // descriptor's order.
    get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[96]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SubscribedToObservableGameListRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SubscribedToObservableGameListRequest(SubscribedToObservableGameListRequest other) : this() {
    // Copies the flag by value and clones unknown fields so they are not shared with the source.
    subscribed_ = other.subscribed_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SubscribedToObservableGameListRequest Clone() {
    return new SubscribedToObservableGameListRequest(this);
  }

  /// <summary>Field number for the "subscribed" field.</summary>
  public const int SubscribedFieldNumber = 1;
  private bool subscribed_;
  /// <summary>
  /// Confirms the subscription or unsubscription to the list of observable games.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Subscribed {
    get { return subscribed_; }
    set {
      subscribed_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as SubscribedToObservableGameListRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(SubscribedToObservableGameListRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Equality requires the same flag and equal unknown-field sets.
    if (Subscribed != other.Subscribed) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // Same hashing as the subscribe request: a confirmed (true) message with no unknown fields
    // hashes to 0, and a false one to 1.
    if (Subscribed != false) hash ^= Subscribed.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // A false confirmation writes no bytes for this field, so the receiver sees the default false.
    if (Subscribed != false) {
      output.WriteRawTag(8);
      output.WriteBool(Subscribed);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (Subscribed != false) {
      // One tag byte plus one bool byte when set, otherwise nothing.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(SubscribedToObservableGameListRequest other) {
    if (other == null) {
      return;
    }
    // A false value never overwrites an earlier true one during a merge.
    if (other.Subscribed != false) {
      Subscribed = other.Subscribed;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Parses like the subscribe request: tag 8 sets the flag, and any other tag is kept as an
    // unknown field.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          Subscribed = input.ReadBool();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Carries the game list as one opaque byte field. This class does not interpret the bytes, so
/// decoding them is left to the receiver.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class ObservableGameListRequest : pb::IMessage<ObservableGameListRequest> {
  private static readonly pb::MessageParser<ObservableGameListRequest> _parser = new pb::MessageParser<ObservableGameListRequest>(() => new ObservableGameListRequest());
  private pb::UnknownFieldSet _unknownFields;
  
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<ObservableGameListRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Position 97 in the shared message list.
    get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[97]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ObservableGameListRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ObservableGameListRequest(ObservableGameListRequest other) : this() {
    // The ByteString reference is shared with the source rather than copied. ByteString is
    // immutable, so neither side can change the other's list.
    gameList_ = other.gameList_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ObservableGameListRequest Clone() {
    return new ObservableGameListRequest(this);
  }

  /// <summary>Field number for the "gameList" field.</summary>
  public const int GameListFieldNumber = 1;
  /// <summary>
  /// Starts as ByteString.Empty rather than null, so the Length checks below always have an
  /// instance to read.
  /// </summary>
  private pb::ByteString gameList_ = pb::ByteString.Empty;
  /// <summary>
  /// The complete list of all observable games
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pb::ByteString GameList {
    get { return gameList_; }
    set {
      // Rejects null with an exception. An empty list must be set as ByteString.Empty, which is
      // then treated as absent on the wire.
      gameList_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as ObservableGameListRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(ObservableGameListRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // ByteString's equality operator compares byte contents, not references.
    if (GameList != other.GameList) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // An empty list adds nothing to the hash, so an empty message hashes to 1 when there are no
    // unknown fields.
    if (GameList.Length != 0) hash ^= GameList.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (GameList.Length != 0) {
      // Tag 10 is field 1 with wire type 2 (length-delimited). WriteBytes emits a varint length
      // before the raw bytes.
      output.WriteRawTag(10);
      output.WriteBytes(GameList);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (GameList.Length != 0) {
      // ComputeBytesSize counts the length prefix plus the data. Example: a 3-byte list costs 1 +
      // (1 + 3) = 5 bytes.
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(GameList);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(ObservableGameListRequest other) {
    if (other == null) {
      return;
    }
    // Only a non-empty list replaces the current one, so merging cannot clear an existing list.
    if (other.GameList.Length != 0) {
      GameList = other.GameList;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // A repeated tag 10 replaces the earlier bytes rather than appending to them.
          GameList = input.ReadBytes();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Holds the id of the game to start observing. An id of 0 is the default and is never sent.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class StartObserveGameRequest : pb::IMessage<StartObserveGameRequest> {
  private static readonly pb::MessageParser<StartObserveGameRequest> _parser = new pb::MessageParser<StartObserveGameRequest>(() => new StartObserveGameRequest());
  private pb::UnknownFieldSet _unknownFields;
  
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<StartObserveGameRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Position 98 in the shared message list.
    get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[98]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public StartObserveGameRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public StartObserveGameRequest(StartObserveGameRequest other) : this() {
    gameId_ = other.gameId_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public StartObserveGameRequest Clone() {
    return new StartObserveGameRequest(this);
  }

  /// <summary>Field number for the "gameId" field.</summary>
  public const int GameIdFieldNumber = 1;
  /// <summary>
  /// Defaults to 0, which the serialisation and merge code treat as absent.
  /// </summary>
  private long gameId_;
  /// <summary>
  /// Start observing a particular game by Id.
  /// Once you are observing a game, the server will send you back the complete game status,
  /// using the GameStatus methods below and all updates to the game status.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public long GameId {
    get { return gameId_; }
    set {
      gameId_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as StartObserveGameRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(StartObserveGameRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Equality compares the id and then the unknown fields.
    if (GameId != other.GameId) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // A zero id adds nothing to the hash.
    if (GameId != 0L) hash ^= GameId.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (GameId != 0L) {
      // Tag 8 marks field 1 as a varint. WriteInt64 encodes negative ids in the full 10-byte form.
      output.WriteRawTag(8);
      output.WriteInt64(GameId);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (GameId != 0L) {
      // Example: GameId 300 needs a 2-byte varint, so the field costs 1 + 2 = 3 bytes. Any
      // negative id costs 1 + 10 = 11 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(StartObserveGameRequest other) {
    if (other == null) {
      return;
    }
    // A source id of 0 is skipped, so a merge can set an id but never reset it to 0.
    if (other.GameId != 0L) {
      GameId = other.GameId;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // A later tag 8 in the same input replaces the earlier id.
          GameId = input.ReadInt64();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Has the same layout and rules as StartObserveGameRequest, one int64 id at tag 8, but its own
/// descriptor at position 99.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class StopObserveGameRequest : pb::IMessage<StopObserveGameRequest> {
  private static readonly pb::MessageParser<StopObserveGameRequest> _parser = new pb::MessageParser<StopObserveGameRequest>(() => new StopObserveGameRequest());
  private pb::UnknownFieldSet _unknownFields;
  
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<StopObserveGameRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Position 99 in the shared message list.
    get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[99]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public StopObserveGameRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public StopObserveGameRequest(StopObserveGameRequest other) : this() {
    // The id is copied by value and the unknown fields are cloned.
    gameId_ = other.gameId_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public StopObserveGameRequest Clone() {
    return new StopObserveGameRequest(this);
  }

  /// <summary>Field number for the "gameId" field.</summary>
  public const int GameIdFieldNumber = 1;
  private long gameId_;
  /// <summary>
  /// Stop observing a game, by game Id.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public long GameId {
    get { return gameId_; }
    set {
      gameId_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as StopObserveGameRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(StopObserveGameRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (GameId != other.GameId) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // Hashing matches the start request: a zero id adds nothing.
    if (GameId != 0L) hash ^= GameId.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // An id of 0 is not written, so a stop request for id 0 arrives as an empty message.
    if (GameId != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(GameId);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (GameId != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(StopObserveGameRequest other) {
    if (other == null) {
      return;
    }
    // A zero id in the source leaves the current id unchanged.
    if (other.GameId != 0L) {
      GameId = other.GameId;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // The last tag 8 read determines the id.
          GameId = input.ReadInt64();
          break;
        }
      }
    }
  }

}

/// <summary>
/// The reply about one observation: the game id, a Status code and, optionally, a nested
/// StatusReport. Each of the three fields is left out of the wire form when it holds its default.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class GameObservedRequest : pb::IMessage<GameObservedRequest> {
  private static readonly pb::MessageParser<GameObservedRequest> _parser = new pb::MessageParser<GameObservedRequest>(() => new GameObservedRequest());
  private pb::UnknownFieldSet _unknownFields;
  
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<GameObservedRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Position 100 in the shared message list.
    get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[100]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public GameObservedRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public GameObservedRequest(GameObservedRequest other) : this() {
    gameId_ = other.gameId_;
    status_ = other.status_;
    // Deep-clones the nested report so that later changes to the copy do not reach the source. A
    // null report stays null.
    gameStatus_ = other.gameStatus_ != null ? other.gameStatus_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public GameObservedRequest Clone() {
    return new GameObservedRequest(this);
  }

  /// <summary>Field number for the "gameId" field.</summary>
  public const int GameIdFieldNumber = 1;
  private long gameId_;
  /// <summary>
  /// The game Id of the game you are observing, or would like to be observing.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public long GameId {
    get { return gameId_; }
    set {
      gameId_ = value;
    }
  }

  /// <summary>Field number for the "status" field.</summary>
  public const int StatusFieldNumber = 2;
  /// <summary>
  /// Starts at Reserved (0), which the code treats as unset, so a reply with that status carries no
  /// status field.
  /// </summary>
  private global::com.zenmerix.async.GameObservedRequest.Types.Status status_ = global::com.zenmerix.async.GameObservedRequest.Types.Status.Reserved;
  /// <summary>
  /// The current status of this observation.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public global::com.zenmerix.async.GameObservedRequest.Types.Status Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  /// <summary>Field number for the "gameStatus" field.</summary>
  public const int GameStatusFieldNumber = 3;
  /// <summary>
  /// Null means no report is present. The setter accepts null, so assigning null removes the report
  /// from the next WriteTo.
  /// </summary>
  private global::com.zenmerix.async.StatusReport gameStatus_;
  /// <summary>
  /// The full status of the game, only returned when the request status is OK.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public global::com.zenmerix.async.StatusReport GameStatus {
    get { return gameStatus_; }
    set {
      gameStatus_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as GameObservedRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(GameObservedRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (GameId != other.GameId) return false;
    if (Status != other.Status) return false;
    // object.Equals handles a null report on either side and otherwise defers to StatusReport's
    // own equality.
    if (!object.Equals(GameStatus, other.GameStatus)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    if (GameId != 0L) hash ^= GameId.GetHashCode();
    // Reserved adds nothing to the hash, in the same way that id 0 and a null report add nothing.
    if (Status != global::com.zenmerix.async.GameObservedRequest.Types.Status.Reserved) hash ^= Status.GetHashCode();
    if (gameStatus_ != null) hash ^= GameStatus.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (GameId != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(GameId);
    }
    // Tag 16 is field 2 as a varint. The enum is written as its integer value.
    if (Status != global::com.zenmerix.async.GameObservedRequest.Types.Status.Reserved) {
      output.WriteRawTag(16);
      output.WriteEnum((int) Status);
    }
    if (gameStatus_ != null) {
      // Tag 26 is field 3 with wire type 2. WriteMessage writes the nested report's size before
      // its bytes, so CalculateSize must agree with what is written.
      output.WriteRawTag(26);
      output.WriteMessage(GameStatus);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (GameId != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
    }
    if (Status != global::com.zenmerix.async.GameObservedRequest.Types.Status.Reserved) {
      // ComputeEnumSize sizes the integer as a varint. Each listed status is below 128, so it
      // costs 1 + 1 = 2 bytes.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
    }
    if (gameStatus_ != null) {
      // ComputeMessageSize includes the length prefix of the nested report as well as its
      // contents.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(GameStatus);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(GameObservedRequest other) {
    if (other == null) {
      return;
    }
    if (other.GameId != 0L) {
      GameId = other.GameId;
    }
    // A Reserved status in the source is skipped, so a merge cannot reset the status to Reserved.
    if (other.Status != global::com.zenmerix.async.GameObservedRequest.Types.Status.Reserved) {
      Status = other.Status;
    }
    if (other.gameStatus_ != null) {
      // Creates an empty report when needed and then merges field by field. An existing report is
      // combined with the incoming one rather than replaced.
      if (gameStatus_ == null) {
        gameStatus_ = new global::com.zenmerix.async.StatusReport();
      }
      GameStatus.MergeFrom(other.GameStatus);
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          GameId = input.ReadInt64();
          break;
        }
        case 16: {
          // The raw integer is cast directly to Status. A number with no listed name is kept as
          // that number instead of causing an error.
          status_ = (global::com.zenmerix.async.GameObservedRequest.Types.Status) input.ReadEnum();
          break;
        }
        case 26: {
          // Several tag 26 entries in one input are all merged into the same report instance, so
          // later entries add to or override earlier ones.
          if (gameStatus_ == null) {
            gameStatus_ = new global::com.zenmerix.async.StatusReport();
          }
          input.ReadMessage(gameStatus_);
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the GameObservedRequest message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class Types {
    /// <summary>
    /// The wire value of each status name. Reserved (0) is the default and is never written, so the
    /// status is never sent with value 0.
    /// </summary>
    public enum Status {
      [pbr::OriginalName("RESERVED")] Reserved = 0,
      [pbr::OriginalName("OK")] Ok = 1,
      [pbr::OriginalName("IN_GAME_ERROR")] InGameError = 2,
      [pbr::OriginalName("NO_SUCH_GAME_ERROR")] NoSuchGameError = 3,
      [pbr::OriginalName("FORBIDDEN_ERROR")] ForbiddenError = 4,
      [pbr::OriginalName("GAME_NOT_STARTED")] GameNotStarted = 5,
      [pbr::OriginalName("GAME_OVER")] GameOver = 6,
      [pbr::OriginalName("NOT_IN_LOBBY")] NotInLobby = 7,
    }

  }
  #endregion

}

#endregion
}

#endregion Designer generated code
