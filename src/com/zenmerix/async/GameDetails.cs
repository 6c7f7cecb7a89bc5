/*
 * Holds one game's record as a Protocol Buffers message: a 64-bit game id, a list of Player
 * entries, an optional GameConfiguration sub-message, a byte blob and a list of PlayerPregameData
 * entries. Parser makes empty instances, and MergeFrom(CodedInputStream) fills them tag by tag.
 * WriteTo emits the fields in field-number order, and CalculateSize must predict exactly the byte
 * count WriteTo produces. A field at its default (zero, empty bytes, null sub-message, empty list)
 * is never written, hashed or merged over, so a default field cannot be told apart from an absent
 * one. Tags the reader does not recognise are kept in _unknownFields and written back out
 * unchanged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class GameDetails : pb::IMessage<GameDetails> {
    /// <summary>
    /// All callers share this parser, but its factory returns a fresh GameDetails on every parse,
    /// so separate parses never share state.
    /// </summary>
    private static readonly pb::MessageParser<GameDetails> _parser = new pb::MessageParser<GameDetails>(() => new GameDetails());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GameDetails> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 103 picks this message's descriptor out of the shared file descriptor's message
      // list. It must stay in step with the order of message types there, or reflection and JSON
      // formatting would describe the wrong message.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[103]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameDetails() {
    }

    /// <summary>
    /// Makes a deep copy. Both repeated lists and the configuration sub-message are cloned, so
    /// later edits to either instance do not reach the other. data_ is shared, and ByteString is
    /// immutable, so neither side can change it for the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameDetails(GameDetails other) : this() {
      gameId_ = other.gameId_;
      players_ = other.players_.Clone();
      configuration_ = other.configuration_ != null ? other.configuration_.Clone() : null;
      data_ = other.data_;
      userData_ = other.userData_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameDetails Clone() {
      return new GameDetails(this);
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

    /// <summary>Field number for the "players" field.</summary>
    public const int PlayersFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2 (length-delimited): (2 &lt;&lt; 3) | 2 = 18. Each Player
    /// is written as its own tagged, length-prefixed entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.Player> _repeated_players_codec
        = pb::FieldCodec.ForMessage(18, global::com.zenmerix.Player.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.Player> players_ = new pbc::RepeatedField<global::com.zenmerix.Player>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.Player> Players {
      get { return players_; }
    }

    /// <summary>Field number for the "configuration" field.</summary>
    public const int ConfigurationFieldNumber = 3;
    private global::com.zenmerix.async.GameConfiguration configuration_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameConfiguration Configuration {
      get { return configuration_; }
      set {
        configuration_ = value;
      }
    }

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 4;
    /// <summary>
    /// Starts as ByteString.Empty rather than null, and the setter rejects null, so Data.Length can
    /// always be read without a null check.
    /// </summary>
    private pb::ByteString data_ = pb::ByteString.Empty;
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString Data {
      get { return data_; }
      set {
        data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "user_data" field.</summary>
    public const int UserDataFieldNumber = 5;
    private static readonly pb::FieldCodec<global::com.zenmerix.async.PlayerPregameData> _repeated_userData_codec
        = pb::FieldCodec.ForMessage(42, global::com.zenmerix.async.PlayerPregameData.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData> userData_ = new pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData> UserData {
      get { return userData_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GameDetails);
    }

    /// <summary>
    /// Compares field by field and returns at the first difference. Repeated fields compare element
    /// by element in order. Configuration compares by value through object.Equals, which also
    /// counts two nulls as equal. Unknown fields must match too.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GameDetails other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if(!players_.Equals(other.players_)) return false;
      if (!object.Equals(Configuration, other.Configuration)) return false;
      if (Data != other.Data) return false;
      if(!userData_.Equals(other.userData_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in only non-default fields, the same fields Equals looks at, so equal
    /// messages always get equal hashes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      hash ^= players_.GetHashCode();
      if (configuration_ != null) hash ^= Configuration.GetHashCode();
      if (Data.Length != 0) hash ^= Data.GetHashCode();
      hash ^= userData_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields in ascending field number, each single field after its raw tag byte: 8 = (1
    /// &lt;&lt; 3) | 0 for the varint game id, and 26 = (3 &lt;&lt; 3) | 2 for the length-prefixed
    /// configuration.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (GameId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      players_.WriteTo(output, _repeated_players_codec);
      if (configuration_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Configuration);
      }
      if (Data.Length != 0) {
        output.WriteRawTag(34);
        output.WriteBytes(Data);
      }
      userData_.WriteTo(output, _repeated_userData_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Mirrors WriteTo branch for branch. If a field were handled in one and not the other, the
    /// length prefix written for this message when nested would no longer match its bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameId != 0L) {
        // Every tag in this message fits in one byte, hence the 1 +. For example, a GameId of 300
        // needs a two-byte varint, so this line adds 3.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      size += players_.CalculateSize(_repeated_players_codec);
      if (configuration_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Configuration);
      }
      if (Data.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Data);
      }
      size += userData_.CalculateSize(_repeated_userData_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Scalars and bytes that are non-default in other overwrite this instance's values. Lists are
    /// appended, so merging the same source twice duplicates entries. A present configuration is
    /// merged into the existing one, which is created first if absent. A null other does nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GameDetails other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      players_.Add(other.players_);
      if (other.configuration_ != null) {
        if (configuration_ == null) {
          Configuration = new global::com.zenmerix.async.GameConfiguration();
        }
        Configuration.MergeFrom(other.Configuration);
      }
      if (other.Data.Length != 0) {
        Data = other.Data;
      }
      userData_.Add(other.userData_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads until ReadTag returns 0 at the end of input. When a field appears more than once, the
    /// last scalar value wins, list entries accumulate, and a repeated configuration is merged
    /// rather than replaced.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of a group; returning here hands control back to the enclosing
      // reader instead of treating the tag as a field.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags, including known field numbers that arrive with an unexpected wire
            // type, are read into _unknownFields so WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          case 18: {
            players_.AddEntriesFrom(input, _repeated_players_codec);
            break;
          }
          case 26: {
            // The sub-message is created only when first needed; an existing one is read into in
            // place, so its fields merge with the new data.
            if (configuration_ == null) {
              Configuration = new global::com.zenmerix.async.GameConfiguration();
            }
            input.ReadMessage(Configuration);
            break;
          }
          case 34: {
            Data = input.ReadBytes();
            break;
          }
          case 42: {
            userData_.AddEntriesFrom(input, _repeated_userData_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
