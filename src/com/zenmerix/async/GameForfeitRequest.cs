/*
 * Carries a request to forfeit a game as a Protocol Buffers message. It holds the game id plus
 * three members marked obsolete: a bool flag, a byte blob and a list of 32-bit player ids.
 * MergeFrom(CodedInputStream) fills an instance field by field, WriteTo serialises only
 * non-default fields in field-number order, and CalculateSize must return exactly what WriteTo
 * writes. Equality, hashing and the message-to-message merge all treat 0, false, empty bytes and
 * an empty list as absent. Tags it does not know are carried through in _unknownFields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class GameForfeitRequest : pb::IMessage<GameForfeitRequest> {
    private static readonly pb::MessageParser<GameForfeitRequest> _parser = new pb::MessageParser<GameForfeitRequest>(() => new GameForfeitRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GameForfeitRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 39 selects this message's descriptor from the shared file descriptor's message list
      // and must match its position there.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[39]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameForfeitRequest() {
    }

    /// <summary>
    /// Copies the scalars, shares the immutable nextState_ ByteString and clones the id list, so
    /// the copy's list can change independently.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameForfeitRequest(GameForfeitRequest other) : this() {
      gameId_ = other.gameId_;
      abort_ = other.abort_;
      nextState_ = other.nextState_;
      nextPlayerIds_ = other.nextPlayerIds_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameForfeitRequest Clone() {
      return new GameForfeitRequest(this);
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

    /// <summary>Field number for the "abort" field.</summary>
    public const int AbortFieldNumber = 2;
    private bool abort_;
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Abort {
      get { return abort_; }
      set {
        abort_ = value;
      }
    }

    /// <summary>Field number for the "next_state" field.</summary>
    public const int NextStateFieldNumber = 3;
    /// <summary>
    /// Never null: it starts as ByteString.Empty, and the setter rejects null.
    /// </summary>
    private pb::ByteString nextState_ = pb::ByteString.Empty;
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString NextState {
      get { return nextState_; }
      set {
        nextState_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "next_player_ids" field.</summary>
    public const int NextPlayerIdsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with wire type 2, so the ids are written packed: one tag and length
    /// prefix, then a run of varints, instead of one tag per id.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_nextPlayerIds_codec
        = pb::FieldCodec.ForInt32(34);
    private readonly pbc::RepeatedField<int> nextPlayerIds_ = new pbc::RepeatedField<int>();
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> NextPlayerIds {
      get { return nextPlayerIds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GameForfeitRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GameForfeitRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if (Abort != other.Abort) return false;
      // ByteString's != compares contents, so two separately built blobs with the same bytes count
      // as equal.
      if (NextState != other.NextState) return false;
      if(!nextPlayerIds_.Equals(other.nextPlayerIds_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      // Only a true Abort contributes to the hash; the default false is skipped like every other
      // default.
      if (Abort != false) hash ^= Abort.GetHashCode();
      if (NextState.Length != 0) hash ^= NextState.GetHashCode();
      hash ^= nextPlayerIds_.GetHashCode();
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
    /// Output order is GameId (tag 8), Abort (16), NextState (26), then the packed id list. For
    /// example, GameId 7 with Abort true and nothing else writes the bytes 08 07 10 01.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (GameId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      if (Abort != false) {
        output.WriteRawTag(16);
        output.WriteBool(Abort);
      }
      if (NextState.Length != 0) {
        output.WriteRawTag(26);
        output.WriteBytes(NextState);
      }
      nextPlayerIds_.WriteTo(output, _repeated_nextPlayerIds_codec);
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
      if (Abort != false) {
        // A bool always takes one varint byte, so its size is the tag byte plus 1.
        size += 1 + 1;
      }
      if (NextState.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(NextState);
      }
      // For the packed codec this counts the tag, the length prefix and every id's varint, or 0
      // when the list is empty.
      size += nextPlayerIds_.CalculateSize(_repeated_nextPlayerIds_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Abort is copied only when it is true, so a merge can never turn a true flag back to false.
    /// The id lists are appended, not replaced.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GameForfeitRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      if (other.Abort != false) {
        Abort = other.Abort;
      }
      if (other.NextState.Length != 0) {
        NextState = other.NextState;
      }
      nextPlayerIds_.Add(other.nextPlayerIds_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // An end-group tag (wire type 4) stops reading and returns to the enclosing reader.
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
            Abort = input.ReadBool();
            break;
          }
          case 26: {
            NextState = input.ReadBytes();
            break;
          }
          // Both tags mean field 4: 34 is the packed form and 32 (wire type 0) is a single
          // unpacked id. AddEntriesFrom accepts either, so ids arrive in the list whichever
          // encoding the sender used.
          case 34:
          case 32: {
            nextPlayerIds_.AddEntriesFrom(input, _repeated_nextPlayerIds_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
