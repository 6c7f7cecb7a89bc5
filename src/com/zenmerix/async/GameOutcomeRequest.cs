/*
 * Carries a game id, three lists of per-player updates and an opaque byte blob, and converts them
 * to and from the protobuf binary format. Each list has a static FieldCodec that holds its tag and
 * element parser. WriteTo, CalculateSize and MergeFrom(CodedInputStream) all go through those
 * codecs, so changing a tag means changing the codec and the parse switch together. The list
 * properties return read-only references that callers fill in place. Scalars at their default
 * value are not written. On merge, lists are appended to rather than replaced, and unrecognised
 * tags are kept and written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class GameOutcomeRequest : pb::IMessage<GameOutcomeRequest> {
    /// <summary>
    /// Each parse starts from a new empty message built by this factory, so one parser instance can
    /// be reused across all reads.
    /// </summary>
    private static readonly pb::MessageParser<GameOutcomeRequest> _parser = new pb::MessageParser<GameOutcomeRequest>(() => new GameOutcomeRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GameOutcomeRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // This index into the AsyncReflection message list has to match this message's position
      // there, or Descriptor would describe a different message.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[35]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameOutcomeRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameOutcomeRequest(GameOutcomeRequest other) : this() {
      gameId_ = other.gameId_;
      // The lists are cloned rather than shared, so adding to or clearing the copy's lists never
      // alters the source.
      rankingUpdate_ = other.rankingUpdate_.Clone();
      achievementsAwarded_ = other.achievementsAwarded_.Clone();
      karmaUpdate_ = other.karmaUpdate_.Clone();
      // ByteString is immutable, so sharing the same instance between the copy and the source is
      // enough.
      data_ = other.data_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameOutcomeRequest Clone() {
      return new GameOutcomeRequest(this);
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

    /// <summary>Field number for the "ranking_update" field.</summary>
    public const int RankingUpdateFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 as length-delimited (2 &lt;&lt; 3 | 2). Each ranking update is written as
    /// its own tag followed by a length-prefixed message.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.PlayerRankingUpdate> _repeated_rankingUpdate_codec
        = pb::FieldCodec.ForMessage(18, global::com.zenmerix.PlayerRankingUpdate.Parser);
    /// <summary>
    /// This list is readonly and never null. The property hands out this same list, so there is no
    /// setter and callers add or remove entries in place.
    /// </summary>
    private readonly pbc::RepeatedField<global::com.zenmerix.PlayerRankingUpdate> rankingUpdate_ = new pbc::RepeatedField<global::com.zenmerix.PlayerRankingUpdate>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.PlayerRankingUpdate> RankingUpdate {
      get { return rankingUpdate_; }
    }

    /// <summary>Field number for the "achievements_awarded" field.</summary>
    public const int AchievementsAwardedFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 as length-delimited; each achievement update is its own tagged,
    /// length-prefixed record.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.PlayerAchievementUpdate> _repeated_achievementsAwarded_codec
        = pb::FieldCodec.ForMessage(26, global::com.zenmerix.PlayerAchievementUpdate.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.PlayerAchievementUpdate> achievementsAwarded_ = new pbc::RepeatedField<global::com.zenmerix.PlayerAchievementUpdate>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.PlayerAchievementUpdate> AchievementsAwarded {
      get { return achievementsAwarded_; }
    }

    /// <summary>Field number for the "karma_update" field.</summary>
    public const int KarmaUpdateFieldNumber = 5;
    /// <summary>
    /// Tag 42 is field 5 as length-delimited. Although declared here, field 5 is written after
    /// Data, which is field 4.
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
        // Null is rejected with an exception; assign ByteString.Empty to clear the blob.
        data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GameOutcomeRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GameOutcomeRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      // RepeatedField equality compares elements one by one in order, so the same updates in a
      // different order make the messages unequal.
      if(!rankingUpdate_.Equals(other.rankingUpdate_)) return false;
      if(!achievementsAwarded_.Equals(other.achievementsAwarded_)) return false;
      if(!karmaUpdate_.Equals(other.karmaUpdate_)) return false;
      // The == operator on ByteString compares contents, not references.
      if (Data != other.Data) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      // Lists are hashed unconditionally; because Equals compares them element by element, equal
      // lists give equal hashes.
      hash ^= rankingUpdate_.GetHashCode();
      hash ^= achievementsAwarded_.GetHashCode();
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
      // Each entry is written with tag 18; an empty list writes nothing at all.
      rankingUpdate_.WriteTo(output, _repeated_rankingUpdate_codec);
      achievementsAwarded_.WriteTo(output, _repeated_achievementsAwarded_codec);
      // Data is written between the achievement list and the karma list so that fields go out in
      // ascending number order, 4 before 5.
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
      size += rankingUpdate_.CalculateSize(_repeated_rankingUpdate_codec);
      size += achievementsAwarded_.CalculateSize(_repeated_achievementsAwarded_codec);
      // The order of additions here does not have to follow WriteTo, since only the total is used.
      size += karmaUpdate_.CalculateSize(_repeated_karmaUpdate_codec);
      if (Data.Length != 0) {
        // ComputeBytesSize includes the length prefix. A 10-byte Data adds 1 tag byte + 1 length
        // byte + 10 content bytes = 12.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Data);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GameOutcomeRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      // Entries from other are appended after the existing ones, so merging the same message twice
      // duplicates them.
      rankingUpdate_.Add(other.rankingUpdate_);
      achievementsAwarded_.Add(other.achievementsAwarded_);
      karmaUpdate_.Add(other.karmaUpdate_);
      // An empty blob in other never clears an existing one; a non-empty blob replaces it
      // completely.
      if (other.Data.Length != 0) {
        Data = other.Data;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // A group-end tag stops the read, leaving the stream at the end of the enclosing group for
      // its caller.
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
            // Each occurrence of tag 18 parses one PlayerRankingUpdate and appends it, so entries
            // may be interleaved with other fields on the wire.
            rankingUpdate_.AddEntriesFrom(input, _repeated_rankingUpdate_codec);
            break;
          }
          case 26: {
            achievementsAwarded_.AddEntriesFrom(input, _repeated_achievementsAwarded_codec);
            break;
          }
          case 34: {
            // If Data appears more than once, the last occurrence wins; the bytes are not
            // concatenated.
            Data = input.ReadBytes();
            break;
          }
          case 42: {
            // Karma entries accumulate in wire order, in the same way as the other two lists.
            karmaUpdate_.AddEntriesFrom(input, _repeated_karmaUpdate_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
