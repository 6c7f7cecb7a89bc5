/*
 * Asks to start a game. It carries the game's 64-bit id, a flag for filling the game with robots,
 * and an opaque bytes payload, and converts them to and from the protobuf wire format. Each field
 * is written only when it differs from its default of 0, false or empty. Merging copies only
 * non-default source values, and reading lets a later occurrence of a field replace an earlier
 * one. Unrecognized fields are preserved for round trips.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class LobbyStartGameRequest : pb::IMessage<LobbyStartGameRequest> {
    /// <summary>
    /// A shared parser that creates a fresh instance per parse.
    /// </summary>
    private static readonly pb::MessageParser<LobbyStartGameRequest> _parser = new pb::MessageParser<LobbyStartGameRequest>(() => new LobbyStartGameRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LobbyStartGameRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Returns entry 72 of AsyncReflection's message list, which reflection and JSON formatting
      // use for this type.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[72]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyStartGameRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyStartGameRequest(LobbyStartGameRequest other) : this() {
      gameId_ = other.gameId_;
      fillWithRobots_ = other.fillWithRobots_;
      // ByteString is immutable, so sharing the instance between the copy and the original is
      // enough.
      data_ = other.data_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyStartGameRequest Clone() {
      return new LobbyStartGameRequest(this);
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

    /// <summary>Field number for the "fillWithRobots" field.</summary>
    public const int FillWithRobotsFieldNumber = 2;
    private bool fillWithRobots_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool FillWithRobots {
      get { return fillWithRobots_; }
      set {
        fillWithRobots_ = value;
      }
    }

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 3;
    private pb::ByteString data_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString Data {
      get { return data_; }
      set {
        // Null is refused with an exception. ByteString.Empty is the value that means no payload.
        data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LobbyStartGameRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LobbyStartGameRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if (FillWithRobots != other.FillWithRobots) return false;
      // The ByteString inequality operator compares the bytes themselves, not the references.
      if (Data != other.Data) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      // Only non-default fields affect the hash, so a new message hashes to 1.
      if (FillWithRobots != false) hash ^= FillWithRobots.GetHashCode();
      if (Data.Length != 0) hash ^= Data.GetHashCode();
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
      if (FillWithRobots != false) {
        // Tag 16 is field 2 as a varint. True is written as 10 01, and false is never written.
        output.WriteRawTag(16);
        output.WriteBool(FillWithRobots);
      }
      if (Data.Length != 0) {
        // Tag 26 is field 3 with wire type 2 (3 << 3 | 2), a length prefix followed by the payload
        // bytes.
        output.WriteRawTag(26);
        output.WriteBytes(Data);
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
      if (FillWithRobots != false) {
        // A bool takes one tag byte and one value byte, so its size is fixed and needs no call.
        size += 1 + 1;
      }
      if (Data.Length != 0) {
        // For a four-byte payload this is 1 tag byte + 1 length byte + 4 data bytes = 6.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Data);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LobbyStartGameRequest other) {
      if (other == null) {
        return;
      }
      // Default source values are skipped, so a merge can set FillWithRobots to true but never
      // back to false. It also cannot clear the id or the payload.
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      if (other.FillWithRobots != false) {
        FillWithRobots = other.FillWithRobots;
      }
      if (other.Data.Length != 0) {
        Data = other.Data;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag hold the wire type. A value of 4 marks a group end, which
      // closes this message.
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
            FillWithRobots = input.ReadBool();
            break;
          }
          case 26: {
            // If field 3 appears more than once, the last payload wins.
            Data = input.ReadBytes();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
