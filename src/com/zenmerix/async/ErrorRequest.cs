/*
 * Holds an error report for a game id, with an ErrorCode, a text message, a turn index and a
 * player id, and converts it to and from the protobuf wire format. MergeFrom(CodedInputStream)
 * fills fields by tag. CalculateSize and WriteTo both skip fields left at their default (0,
 * NoError or empty text), so the computed size equals the bytes written. Because defaults are
 * never written or merged, a request holding only defaults serializes to nothing but its unknown
 * fields. Unrecognised input is kept in _unknownFields and written back unchanged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class ErrorRequest : pb::IMessage<ErrorRequest> {
    private static readonly pb::MessageParser<ErrorRequest> _parser = new pb::MessageParser<ErrorRequest>(() => new ErrorRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ErrorRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[32]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ErrorRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ErrorRequest(ErrorRequest other) : this() {
      // Every field is a value type or an immutable string, so plain assignment gives an
      // independent copy. Only the unknown fields need Clone.
      gameId_ = other.gameId_;
      code_ = other.code_;
      msg_ = other.msg_;
      turnIndex_ = other.turnIndex_;
      playerId_ = other.playerId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ErrorRequest Clone() {
      return new ErrorRequest(this);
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

    /// <summary>Field number for the "code" field.</summary>
    public const int CodeFieldNumber = 2;
    /// <summary>
    /// Starts at NoError, the value that hashing, writing and merging all treat as unset.
    /// </summary>
    private global::com.zenmerix.async.ErrorCode code_ = global::com.zenmerix.async.ErrorCode.NoError;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.ErrorCode Code {
      get { return code_; }
      set {
        code_ = value;
      }
    }

    /// <summary>Field number for the "msg" field.</summary>
    public const int MsgFieldNumber = 3;
    private string msg_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Msg {
      get { return msg_; }
      set {
        // Null is refused with an exception, so Msg is never null and the Length checks below
        // cannot fail on it.
        msg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "turn_index" field.</summary>
    public const int TurnIndexFieldNumber = 4;
    private int turnIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TurnIndex {
      get { return turnIndex_; }
      set {
        turnIndex_ = value;
      }
    }

    /// <summary>Field number for the "player_id" field.</summary>
    public const int PlayerIdFieldNumber = 5;
    private int playerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PlayerId {
      get { return playerId_; }
      set {
        playerId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ErrorRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ErrorRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if (Code != other.Code) return false;
      // String != compares the two texts ordinally, character by character.
      if (Msg != other.Msg) return false;
      if (TurnIndex != other.TurnIndex) return false;
      if (PlayerId != other.PlayerId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Each non-default value is XORed in. Equal requests hold the same non-default values, so
      // they share a hash.
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (Code != global::com.zenmerix.async.ErrorCode.NoError) hash ^= Code.GetHashCode();
      if (Msg.Length != 0) hash ^= Msg.GetHashCode();
      if (TurnIndex != 0) hash ^= TurnIndex.GetHashCode();
      if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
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
        // Tag 8 is field 1 as a varint. The int64 id is written as a plain varint, so a negative
        // id takes ten bytes.
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      if (Code != global::com.zenmerix.async.ErrorCode.NoError) {
        output.WriteRawTag(16);
        // The enum is written as its int value. Tag 16 marks field 2 as a varint.
        output.WriteEnum((int) Code);
      }
      if (Msg.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Msg);
      }
      if (TurnIndex != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(TurnIndex);
      }
      if (PlayerId != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(PlayerId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameId != 0L) {
        // The 1 is the single tag byte. A game id of 1000 needs a two-byte varint, so this adds 3.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      if (Code != global::com.zenmerix.async.ErrorCode.NoError) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Code);
      }
      if (Msg.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes. For example, Msg "ok"
        // adds 1 + 1 + 2 = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Msg);
      }
      if (TurnIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TurnIndex);
      }
      if (PlayerId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ErrorRequest other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging can set a field but never reset it to 0,
      // NoError or empty text.
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      if (other.Code != global::com.zenmerix.async.ErrorCode.NoError) {
        Code = other.Code;
      }
      if (other.Msg.Length != 0) {
        Msg = other.Msg;
      }
      if (other.TurnIndex != 0) {
        TurnIndex = other.TurnIndex;
      }
      if (other.PlayerId != 0) {
        PlayerId = other.PlayerId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags for other fields, or for these field numbers with an unexpected wire type, land
            // here and are preserved.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          case 16: {
            // ReadEnum yields an int, and the cast keeps it even when it matches no named
            // ErrorCode. Such codes are therefore kept and written back by WriteTo.
            Code = (global::com.zenmerix.async.ErrorCode) input.ReadEnum();
            break;
          }
          case 26: {
            Msg = input.ReadString();
            break;
          }
          case 32: {
            TurnIndex = input.ReadInt32();
            break;
          }
          case 40: {
            PlayerId = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
