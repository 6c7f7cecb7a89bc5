/*
 * Carries a game id, a list of final scores, achievements awarded and an opaque byte blob, plus
 * scores, ordering, ranked and variant fields marked Obsolete, and converts all of them to and
 * from the protobuf binary format. Warning 0612 is disabled so the class can still use its own
 * obsolete members without warnings; every method below reads and writes those members, so data
 * held in them still round-trips. WriteTo emits fields in number order, and CalculateSize mirrors
 * it for length prefixes. MergeFrom(CodedInputStream) accepts both packed and unpacked forms of
 * the double list. Default scalars are omitted, lists are appended on merge, and unknown tags are
 * preserved.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class GameOverRequest : pb::IMessage<GameOverRequest> {
    /// <summary>
    /// Parsing always begins from a new empty instance produced by this factory.
    /// </summary>
    private static readonly pb::MessageParser<GameOverRequest> _parser = new pb::MessageParser<GameOverRequest>(() => new GameOverRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GameOverRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // This message is entry 34 of the AsyncReflection descriptor's message list; reflection and
      // JSON formatting both rely on that lookup.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[34]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameOverRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameOverRequest(GameOverRequest other) : this() {
      gameId_ = other.gameId_;
      // Every list is cloned, so the copy gets its own lists; the bools and GameId are value
      // copies.
      scores_ = other.scores_.Clone();
      lowerIsBetter_ = other.lowerIsBetter_;
      achievementsAwarded_ = other.achievementsAwarded_.Clone();
      // Sharing the ByteString is enough because it cannot be modified.
      data_ = other.data_;
      finalScores_ = other.finalScores_.Clone();
      isRanked_ = other.isRanked_;
      variants_ = other.variants_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameOverRequest Clone() {
      return new GameOverRequest(this);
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

    /// <summary>Field number for the "scores" field.</summary>
    public const int ScoresFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 as length-delimited, so the doubles are written packed: one tag, a byte
    /// length, then 8 bytes per value. Three scores cost 1 + 1 + 24 = 26 bytes.
    /// </summary>
    private static readonly pb::FieldCodec<double> _repeated_scores_codec
        = pb::FieldCodec.ForDouble(18);
    private readonly pbc::RepeatedField<double> scores_ = new pbc::RepeatedField<double>();
    /// <summary>
    /// Even though it is marked Obsolete, this list is still compared, hashed, written and parsed
    /// like the others.
    /// </summary>
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<double> Scores {
      get { return scores_; }
    }

    /// <summary>Field number for the "lowerIsBetter" field.</summary>
    public const int LowerIsBetterFieldNumber = 3;
    private bool lowerIsBetter_;
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool LowerIsBetter {
      get { return lowerIsBetter_; }
      set {
        lowerIsBetter_ = value;
      }
    }

    /// <summary>Field number for the "achievements_awarded" field.</summary>
    public const int AchievementsAwardedFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 as length-delimited; each achievement update is written as a separate
    /// tagged message.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.PlayerAchievementUpdate> _repeated_achievementsAwarded_codec
        = pb::FieldCodec.ForMessage(34, global::com.zenmerix.PlayerAchievementUpdate.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.PlayerAchievementUpdate> achievementsAwarded_ = new pbc::RepeatedField<global::com.zenmerix.PlayerAchievementUpdate>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.PlayerAchievementUpdate> AchievementsAwarded {
      get { return achievementsAwarded_; }
    }

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 5;
    private pb::ByteString data_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString Data {
      get { return data_; }
      set {
        data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "finalScores" field.</summary>
    public const int FinalScoresFieldNumber = 6;
    /// <summary>
    /// Tag 50 is field 6 as length-delimited; each FinalScore becomes its own tagged,
    /// length-prefixed record.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.FinalScore> _repeated_finalScores_codec
        = pb::FieldCodec.ForMessage(50, global::com.zenmerix.FinalScore.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.FinalScore> finalScores_ = new pbc::RepeatedField<global::com.zenmerix.FinalScore>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.FinalScore> FinalScores {
      get { return finalScores_; }
    }

    /// <summary>Field number for the "is_ranked" field.</summary>
    public const int IsRankedFieldNumber = 7;
    private bool isRanked_;
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsRanked {
      get { return isRanked_; }
      set {
        isRanked_ = value;
      }
    }

    /// <summary>Field number for the "variants" field.</summary>
    public const int VariantsFieldNumber = 8;
    /// <summary>
    /// Tag 66 is field 8 as length-delimited. Strings are never packed, so each variant is written
    /// as its own tag, length and UTF-8 bytes.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_variants_codec
        = pb::FieldCodec.ForString(66);
    /// <summary>
    /// Like the other lists, this is readonly and filled in place through the property.
    /// </summary>
    private readonly pbc::RepeatedField<string> variants_ = new pbc::RepeatedField<string>();
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> Variants {
      get { return variants_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GameOverRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GameOverRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      // Score lists must match in length and order; the doubles are compared element by element.
      if(!scores_.Equals(other.scores_)) return false;
      if (LowerIsBetter != other.LowerIsBetter) return false;
      if(!achievementsAwarded_.Equals(other.achievementsAwarded_)) return false;
      // ByteString == compares the bytes themselves.
      if (Data != other.Data) return false;
      if(!finalScores_.Equals(other.finalScores_)) return false;
      if (IsRanked != other.IsRanked) return false;
      if(!variants_.Equals(other.variants_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      hash ^= scores_.GetHashCode();
      // A bool only affects the hash when it is true, which matches WriteTo leaving false out.
      if (LowerIsBetter != false) hash ^= LowerIsBetter.GetHashCode();
      hash ^= achievementsAwarded_.GetHashCode();
      if (Data.Length != 0) hash ^= Data.GetHashCode();
      hash ^= finalScores_.GetHashCode();
      if (IsRanked != false) hash ^= IsRanked.GetHashCode();
      hash ^= variants_.GetHashCode();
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
      // The packed form writes nothing for an empty list, and otherwise a single tag-18 record
      // that holds every value.
      scores_.WriteTo(output, _repeated_scores_codec);
      if (LowerIsBetter != false) {
        // Tag 24 is field 3 with the varint wire type (3 << 3 | 0).
        output.WriteRawTag(24);
        output.WriteBool(LowerIsBetter);
      }
      achievementsAwarded_.WriteTo(output, _repeated_achievementsAwarded_codec);
      if (Data.Length != 0) {
        output.WriteRawTag(42);
        output.WriteBytes(Data);
      }
      // Final scores follow Data because field 6 comes after field 5 in number order.
      finalScores_.WriteTo(output, _repeated_finalScores_codec);
      if (IsRanked != false) {
        // Tag 56 is field 7 with the varint wire type.
        output.WriteRawTag(56);
        output.WriteBool(IsRanked);
      }
      variants_.WriteTo(output, _repeated_variants_codec);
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
      // For packed doubles this includes the tag and the length prefix, so three scores give 26
      // here, as in the codec example.
      size += scores_.CalculateSize(_repeated_scores_codec);
      if (LowerIsBetter != false) {
        // A true bool always takes one tag byte and one value byte.
        size += 1 + 1;
      }
      size += achievementsAwarded_.CalculateSize(_repeated_achievementsAwarded_codec);
      if (Data.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Data);
      }
      // Each FinalScore adds its tag byte, its length prefix and its own CalculateSize result.
      size += finalScores_.CalculateSize(_repeated_finalScores_codec);
      if (IsRanked != false) {
        size += 1 + 1;
      }
      size += variants_.CalculateSize(_repeated_variants_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GameOverRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      // The scores from other are appended after the current ones and never replace them.
      scores_.Add(other.scores_);
      // A false in other cannot clear a true here, because only a true value overwrites.
      if (other.LowerIsBetter != false) {
        LowerIsBetter = other.LowerIsBetter;
      }
      achievementsAwarded_.Add(other.achievementsAwarded_);
      if (other.Data.Length != 0) {
        Data = other.Data;
      }
      finalScores_.Add(other.finalScores_);
      if (other.IsRanked != false) {
        IsRanked = other.IsRanked;
      }
      // Variants accumulate in the same way; duplicates are kept.
      variants_.Add(other.variants_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // On a group-end tag the loop exits immediately and any remaining input is left to the
      // caller.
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
          case 18:
          // Tag 17 is field 2 with the 64-bit fixed wire type: the unpacked form, where each
          // double has its own tag. AddEntriesFrom handles both this form and the packed tag 18.
          case 17: {
            scores_.AddEntriesFrom(input, _repeated_scores_codec);
            break;
          }
          case 24: {
            // For the bools, the last value on the wire wins.
            LowerIsBetter = input.ReadBool();
            break;
          }
          case 34: {
            achievementsAwarded_.AddEntriesFrom(input, _repeated_achievementsAwarded_codec);
            break;
          }
          case 42: {
            // A later Data record replaces an earlier one whole.
            Data = input.ReadBytes();
            break;
          }
          case 50: {
            // Each tag-50 record parses one FinalScore and appends it to the list.
            finalScores_.AddEntriesFrom(input, _repeated_finalScores_codec);
            break;
          }
          case 56: {
            IsRanked = input.ReadBool();
            break;
          }
          case 66: {
            // Each tag-66 record adds exactly one string.
            variants_.AddEntriesFrom(input, _repeated_variants_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
