/*
 * Defines a Protocol Buffers message that reports an aborted game: a game id, a list of aborting
 * player ids, lists of PlayerRankingUpdate and KarmaUpdate messages, and an opaque byte payload.
 * The scalar and the bytes follow the rule that zero or empty means absent, while the three lists
 * are fixed references whose contents callers change in place. Each list has a static FieldCodec
 * that sets its tag and element encoding, and WriteTo, CalculateSize and both MergeFrom overloads
 * route all list work through those codecs. Changing a tag therefore means changing the codec and
 * the parse cases together.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class GameAbortedRequest : pb::IMessage<GameAbortedRequest> {
    private static readonly pb::MessageParser<GameAbortedRequest> _parser = new pb::MessageParser<GameAbortedRequest>(() => new GameAbortedRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GameAbortedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[37]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameAbortedRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameAbortedRequest(GameAbortedRequest other) : this() {
      gameId_ = other.gameId_;
      // Lists are cloned rather than shared, so editing one instance's lists does not change the
      // other's.
      abortingPlayerIds_ = other.abortingPlayerIds_.Clone();
      rankingUpdate_ = other.rankingUpdate_.Clone();
      karmaUpdate_ = other.karmaUpdate_.Clone();
      // ByteString is immutable, so sharing the reference is enough.
      data_ = other.data_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameAbortedRequest Clone() {
      return new GameAbortedRequest(this);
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

    /// <summary>Field number for the "aborting_player_ids" field.</summary>
    public const int AbortingPlayerIdsFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2, so the ids are written packed: one tag, a length, then
    /// all the varints back to back.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_abortingPlayerIds_codec
        = pb::FieldCodec.ForInt32(18);
    /// <summary>
    /// Readonly and exposed without a setter, so it is never null; callers add, remove or clear
    /// items on the returned list but cannot replace it.
    /// </summary>
    private readonly pbc::RepeatedField<int> abortingPlayerIds_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> AbortingPlayerIds {
      get { return abortingPlayerIds_; }
    }

    /// <summary>Field number for the "ranking_update" field.</summary>
    public const int RankingUpdateFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 with wire type 2, and each update is written as its own length-prefixed
    /// entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.PlayerRankingUpdate> _repeated_rankingUpdate_codec
        = pb::FieldCodec.ForMessage(26, global::com.zenmerix.PlayerRankingUpdate.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.PlayerRankingUpdate> rankingUpdate_ = new pbc::RepeatedField<global::com.zenmerix.PlayerRankingUpdate>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.PlayerRankingUpdate> RankingUpdate {
      get { return rankingUpdate_; }
    }

    /// <summary>Field number for the "karma_update" field.</summary>
    public const int KarmaUpdateFieldNumber = 5;
    /// <summary>
    /// Field 5 uses tag 42 (5 shifted left three bits, plus wire type 2); it is declared before
    /// field 4 here but written after it.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.async.KarmaUpdate> _repeated_karmaUpdate_codec
        = pb::FieldCodec.ForMessage(42, global::com.zenmerix.async.KarmaUpdate.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.async.KarmaUpdate> karmaUpdate_ = new pbc::RepeatedField<global::com.zenmerix.async.KarmaUpdate>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.async.KarmaUpdate> KarmaUpdate {
      get { return karmaUpdate_; }
    }

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 4;
    private pb::ByteString data_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString Data {
      get { return data_; }
      set {
        // Null is rejected with an exception, so data_ always holds a ByteString and the Length
        // checks elsewhere never meet null.
        data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GameAbortedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GameAbortedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      // List equality compares element by element in order, so the same ids in a different order
      // make the messages unequal.
      if(!abortingPlayerIds_.Equals(other.abortingPlayerIds_)) return false;
      if(!rankingUpdate_.Equals(other.rankingUpdate_)) return false;
      if(!karmaUpdate_.Equals(other.karmaUpdate_)) return false;
      if (Data != other.Data) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      // Lists are hashed even when empty, and an empty list hashes the same in every instance, so
      // equal messages still hash equally.
      hash ^= abortingPlayerIds_.GetHashCode();
      hash ^= rankingUpdate_.GetHashCode();
      hash ^= karmaUpdate_.GetHashCode();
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
      // Fields are written in field-number order 1, 2, 3, 4, 5, which is why karmaUpdate_ follows
      // Data; an empty list writes nothing.
      abortingPlayerIds_.WriteTo(output, _repeated_abortingPlayerIds_codec);
      rankingUpdate_.WriteTo(output, _repeated_rankingUpdate_codec);
      if (Data.Length != 0) {
        output.WriteRawTag(34);
        output.WriteBytes(Data);
      }
      karmaUpdate_.WriteTo(output, _repeated_karmaUpdate_codec);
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
      size += abortingPlayerIds_.CalculateSize(_repeated_abortingPlayerIds_codec);
      size += rankingUpdate_.CalculateSize(_repeated_rankingUpdate_codec);
      size += karmaUpdate_.CalculateSize(_repeated_karmaUpdate_codec);
      if (Data.Length != 0) {
        // Bytes cost a tag byte, a varint length and the content, so a 200-byte payload takes 1 +
        // 2 + 200 = 203 bytes.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Data);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GameAbortedRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      // Lists append rather than replace: merging ids [3] into [1, 2] gives [1, 2, 3].
      abortingPlayerIds_.Add(other.abortingPlayerIds_);
      rankingUpdate_.Add(other.rankingUpdate_);
      karmaUpdate_.Add(other.karmaUpdate_);
      // An empty payload in other leaves this payload in place.
      if (other.Data.Length != 0) {
        Data = other.Data;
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
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          // Both encodings of field 2 are accepted, 18 for a packed run and 16 for a single
          // unpacked varint, and AddEntriesFrom appends in either case.
          case 18:
          case 16: {
            abortingPlayerIds_.AddEntriesFrom(input, _repeated_abortingPlayerIds_codec);
            break;
          }
          case 26: {
            rankingUpdate_.AddEntriesFrom(input, _repeated_rankingUpdate_codec);
            break;
          }
          case 34: {
            // If field 4 repeats, only the last payload read is kept.
            Data = input.ReadBytes();
            break;
          }
          case 42: {
            // Each occurrence of tag 42 appends one parsed KarmaUpdate, so updates spread across
            // the stream are collected in arrival order.
            karmaUpdate_.AddEntriesFrom(input, _repeated_karmaUpdate_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
