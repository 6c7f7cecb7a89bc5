/*
 * Describes a player as a protobuf message: an integer WWWId, a name, karma, a floating-point rank
 * score, rank, game count, a language code and two optional nested messages, PartnerUser and
 * Avatar. Scalars follow the rule that zero or an empty string means unset, so they are skipped in
 * hashing, sizing, writing and merging. Nested messages use null for absent; when present they are
 * deep-copied on clone and merged field by field instead of being replaced. Parser with
 * MergeFrom(CodedInputStream) reads, and CalculateSize then WriteTo writes; both walk fields 1 to
 * 9 in the same order, so the size matches the output. Unrecognised fields are kept in
 * _unknownFields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class SmallPlayer : pb::IMessage<SmallPlayer> {
    /// <summary>
    /// Each parse gets its own new instance from this factory.
    /// </summary>
    private static readonly pb::MessageParser<SmallPlayer> _parser = new pb::MessageParser<SmallPlayer>(() => new SmallPlayer());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SmallPlayer> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Returns the descriptor at this position in the reflection list, so the position must match
      // this message's entry.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[102]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SmallPlayer() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SmallPlayer(SmallPlayer other) : this() {
      wWWId_ = other.wWWId_;
      // Strings are immutable, so sharing the reference is enough; only the nested messages below
      // need real copies.
      name_ = other.name_;
      karma_ = other.karma_;
      rankScore_ = other.rankScore_;
      rank_ = other.rank_;
      nbGames_ = other.nbGames_;
      language_ = other.language_;
      // Nested messages are cloned when present and stay null when absent, so changing the copy's
      // PartnerUser or Avatar never affects the source.
      partnerUser_ = other.partnerUser_ != null ? other.partnerUser_.Clone() : null;
      avatar_ = other.avatar_ != null ? other.avatar_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SmallPlayer Clone() {
      return new SmallPlayer(this);
    }

    /// <summary>Field number for the "w_w_w_id" field.</summary>
    public const int WWWIdFieldNumber = 1;
    private int wWWId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int WWWId {
      get { return wWWId_; }
      set {
        wWWId_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    /// <summary>
    /// Starts as an empty string and never becomes null, so Name.Length can be read everywhere
    /// without a null check.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        // Assigning null throws instead of storing it; clear the name by assigning an empty
        // string.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "karma" field.</summary>
    public const int KarmaFieldNumber = 3;
    private int karma_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Karma {
      get { return karma_; }
      set {
        karma_ = value;
      }
    }

    /// <summary>Field number for the "rank_score" field.</summary>
    public const int RankScoreFieldNumber = 4;
    /// <summary>
    /// Written as a fixed 8-byte value, not a varint, so its size does not depend on its magnitude.
    /// </summary>
    private double rankScore_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double RankScore {
      get { return rankScore_; }
      set {
        rankScore_ = value;
      }
    }

    /// <summary>Field number for the "rank" field.</summary>
    public const int RankFieldNumber = 5;
    private int rank_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Rank {
      get { return rank_; }
      set {
        rank_ = value;
      }
    }

    /// <summary>Field number for the "nb_games" field.</summary>
    public const int NbGamesFieldNumber = 6;
    private int nbGames_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NbGames {
      get { return nbGames_; }
      set {
        nbGames_ = value;
      }
    }

    /// <summary>Field number for the "language" field.</summary>
    public const int LanguageFieldNumber = 7;
    private int language_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Language {
      get { return language_; }
      set {
        language_ = value;
      }
    }

    /// <summary>Field number for the "partner_user" field.</summary>
    public const int PartnerUserFieldNumber = 8;
    /// <summary>
    /// Null means the nested message is absent; it is created on demand by MergeFrom and by
    /// parsing.
    /// </summary>
    private global::com.zenmerix.PartnerUser partnerUser_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.PartnerUser PartnerUser {
      get { return partnerUser_; }
      set {
        partnerUser_ = value;
      }
    }

    /// <summary>Field number for the "avatar" field.</summary>
    public const int AvatarFieldNumber = 9;
    /// <summary>
    /// Null means absent, and it is handled the same way as PartnerUser.
    /// </summary>
    private global::com.zenmerix.Avatar avatar_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.Avatar Avatar {
      get { return avatar_; }
      set {
        avatar_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SmallPlayer);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SmallPlayer other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (WWWId != other.WWWId) return false;
      if (Name != other.Name) return false;
      if (Karma != other.Karma) return false;
      // Compares the raw bit patterns, so two NaN values with the same bits are equal, while 0.0
      // and -0.0 are not.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(RankScore, other.RankScore)) return false;
      if (Rank != other.Rank) return false;
      if (NbGames != other.NbGames) return false;
      if (Language != other.Language) return false;
      // object.Equals treats two nulls as equal and null against a value as unequal, then calls
      // the nested message's own Equals.
      if (!object.Equals(PartnerUser, other.PartnerUser)) return false;
      if (!object.Equals(Avatar, other.Avatar)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (WWWId != 0) hash ^= WWWId.GetHashCode();
      // An empty name is skipped, matching how it is left out when writing.
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Karma != 0) hash ^= Karma.GetHashCode();
      // Uses the bitwise hash, which stays consistent with the bitwise comparison in Equals.
      if (RankScore != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(RankScore);
      if (Rank != 0) hash ^= Rank.GetHashCode();
      if (NbGames != 0) hash ^= NbGames.GetHashCode();
      if (Language != 0) hash ^= Language.GetHashCode();
      // Reads the field directly for the null check, then hashes through the property.
      if (partnerUser_ != null) hash ^= PartnerUser.GetHashCode();
      if (avatar_ != null) hash ^= Avatar.GetHashCode();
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
      if (WWWId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(WWWId);
      }
      if (Name.Length != 0) {
        // Tag 18 is field 2 with wire type 2, so the name is written as a length-prefixed UTF-8
        // string.
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Karma != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Karma);
      }
      // Because -0.0 == 0D is true, a negative zero is not written and reads back as 0.0; NaN is
      // not equal to zero, so it is written.
      if (RankScore != 0D) {
        // Tag 33 is field 4 with wire type 1, meaning a fixed 64-bit value.
        output.WriteRawTag(33);
        output.WriteDouble(RankScore);
      }
      if (Rank != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Rank);
      }
      if (NbGames != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(NbGames);
      }
      if (Language != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Language);
      }
      if (partnerUser_ != null) {
        // Tag 66 is field 8 with wire type 2; WriteMessage writes the nested size as a prefix and
        // then the message bytes.
        output.WriteRawTag(66);
        output.WriteMessage(PartnerUser);
      }
      if (avatar_ != null) {
        // Tag 74 is field 9 with wire type 2, written the same way as PartnerUser.
        output.WriteRawTag(74);
        output.WriteMessage(Avatar);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (WWWId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(WWWId);
      }
      if (Name.Length != 0) {
        // The string size includes its length prefix, so "Bob" counts 1 + 3 = 4, plus 1 for the
        // tag gives 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Karma != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Karma);
      }
      if (RankScore != 0D) {
        // One tag byte plus exactly 8 data bytes, whatever the value.
        size += 1 + 8;
      }
      if (Rank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rank);
      }
      if (NbGames != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NbGames);
      }
      if (Language != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Language);
      }
      if (partnerUser_ != null) {
        // The message size includes its length prefix, so an empty nested message still costs 2
        // bytes: the tag and a zero length.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PartnerUser);
      }
      if (avatar_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Avatar);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SmallPlayer other) {
      if (other == null) {
        return;
      }
      if (other.WWWId != 0) {
        WWWId = other.WWWId;
      }
      // An empty source name never clears a name already set here.
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Karma != 0) {
        Karma = other.Karma;
      }
      // A source score of 0.0 or -0.0 is not copied, so a merge cannot reset the score to zero.
      if (other.RankScore != 0D) {
        RankScore = other.RankScore;
      }
      if (other.Rank != 0) {
        Rank = other.Rank;
      }
      if (other.NbGames != 0) {
        NbGames = other.NbGames;
      }
      if (other.Language != 0) {
        Language = other.Language;
      }
      // When the source has a nested message, the target's is created if missing and then merged
      // into, so fields set only on the target survive.
      if (other.partnerUser_ != null) {
        if (partnerUser_ == null) {
          PartnerUser = new global::com.zenmerix.PartnerUser();
        }
        PartnerUser.MergeFrom(other.PartnerUser);
      }
      if (other.avatar_ != null) {
        if (avatar_ == null) {
          Avatar = new global::com.zenmerix.Avatar();
        }
        Avatar.MergeFrom(other.Avatar);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of an enclosing group, which ends this message.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are stored so that writing the message again reproduces them.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            WWWId = input.ReadInt32();
            break;
          }
          case 18: {
            // The length-prefixed bytes are decoded as UTF-8 into the string.
            Name = input.ReadString();
            break;
          }
          case 24: {
            Karma = input.ReadInt32();
            break;
          }
          case 33: {
            // Reads exactly 8 bytes as a little-endian double.
            RankScore = input.ReadDouble();
            break;
          }
          case 40: {
            Rank = input.ReadInt32();
            break;
          }
          case 48: {
            NbGames = input.ReadInt32();
            break;
          }
          case 56: {
            Language = input.ReadInt32();
            break;
          }
          case 66: {
            // If field 8 appears more than once, later occurrences merge into the existing object
            // rather than replacing it.
            if (partnerUser_ == null) {
              PartnerUser = new global::com.zenmerix.PartnerUser();
            }
            input.ReadMessage(PartnerUser);
            break;
          }
          case 74: {
            // Field 9 follows the same rule: repeated occurrences merge into one Avatar.
            if (avatar_ == null) {
              Avatar = new global::com.zenmerix.Avatar();
            }
            input.ReadMessage(Avatar);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
