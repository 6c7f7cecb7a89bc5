/*
 * Defines two message types for the protocol-buffer wire format. Player is a player account with
 * scalar, nested-message and repeated fields, plus two oneofs that each hold one field. Activity
 * declares no fields of its own and carries an enum of activity codes. For both types, the static
 * Parser creates an empty instance and MergeFrom(CodedInputStream) fills it tag by tag, while
 * CalculateSize and WriteTo must agree byte for byte so an enclosing writer can prefix the length.
 * Fields left at a default value (zero, false, empty string, null) are skipped on write, on hash
 * and when merging another message. Tags that no case handles are kept in _unknownFields and
 * written back after the known fields, so that data survives a parse and re-write.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using sys = global::System;
using scg = global::System.Collections.Generic;
namespace com.zenmerix {

  #region Messages
  /// <summary>
  /// Representation of a player account.
  /// </summary>
  public sealed class Player : pb::IMessage<Player> {
    /// <summary>
    /// The factory builds a fresh Player, so every parse starts from default values and merges the
    /// input into that instance.
    /// </summary>
    private static readonly pb::MessageParser<Player> _parser = new pb::MessageParser<Player>(() => new Player());
    /// <summary>
    /// Holds fields read under tags that no case in the parsing switch handles. It stays null until
    /// the first such field arrives, and Equals, GetHashCode, CalculateSize and WriteTo all treat
    /// null as having no unknown fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Player> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index into the file descriptor's message list. It must match Player's position in the
      // schema, or reflection and JSON formatting will describe the wrong type.
      get { return GameReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Player() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Player(Player other) : this() {
      // Strings are immutable, so scalars and strings are assigned directly. Nested messages are
      // cloned below, so edits on the copy do not reach the source, and a null nested message
      // stays null.
      name_ = other.name_;
      karma_ = other.karma_;
      rankScore_ = other.rankScore_;
      rank_ = other.rank_;
      nbGames_ = other.nbGames_;
      banned_ = other.banned_;
      blocked_ = other.blocked_;
      avatar_ = other.avatar_ != null ? other.avatar_.Clone() : null;
      language_ = other.language_;
      tz_ = other.tz_;
      // ranks_ is readonly and initialised at construction, so it is never null and needs no null
      // check before Clone.
      ranks_ = other.ranks_.Clone();
      rights_ = other.rights_ != null ? other.rights_.Clone() : null;
      partnerUser_ = other.partnerUser_ != null ? other.partnerUser_.Clone() : null;
      // A switch is used instead of a plain assignment because assigning Id always marks the oneof
      // as set, even when the source had nothing in it.
      switch (other.LocalCase) {
        case LocalOneofCase.Id:
          Id = other.Id;
          break;
      }

      switch (other.GlobalCase) {
        case GlobalOneofCase.WWWId:
          WWWId = other.WWWId;
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Player Clone() {
      return new Player(this);
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so a string field is cleared by
        // assigning "" rather than null.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Id {
      // Returns 0 when the oneof is empty, so a 0 here cannot tell "unset" from "set to 0"; check
      // LocalCase to tell them apart.
      get { return localCase_ == LocalOneofCase.Id ? (int) local_ : 0; }
      set {
        // Any value, including 0, marks the case as Id and boxes the int into local_. WriteTo
        // tests the case rather than the value, so Id = 0 is still sent on the wire.
        local_ = value;
        localCase_ = LocalOneofCase.Id;
      }
    }

    /// <summary>Field number for the "karma" field.</summary>
    public const int KarmaFieldNumber = 5;
    private int karma_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Karma {
      get { return karma_; }
      set {
        karma_ = value;
      }
    }

    /// <summary>Field number for the "rankScore" field.</summary>
    public const int RankScoreFieldNumber = 7;
    private double rankScore_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double RankScore {
      get { return rankScore_; }
      set {
        rankScore_ = value;
      }
    }

    /// <summary>Field number for the "wWWId" field.</summary>
    public const int WWWIdFieldNumber = 9;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int WWWId {
      // Works like Id: reads 0 unless GlobalCase is WWWId, and any assignment sets that case.
      get { return globalCase_ == GlobalOneofCase.WWWId ? (int) global_ : 0; }
      set {
        global_ = value;
        globalCase_ = GlobalOneofCase.WWWId;
      }
    }

    /// <summary>Field number for the "rank" field.</summary>
    public const int RankFieldNumber = 10;
    private int rank_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Rank {
      get { return rank_; }
      set {
        rank_ = value;
      }
    }

    /// <summary>Field number for the "nbGames" field.</summary>
    public const int NbGamesFieldNumber = 11;
    private int nbGames_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NbGames {
      get { return nbGames_; }
      set {
        nbGames_ = value;
      }
    }

    /// <summary>Field number for the "banned" field.</summary>
    public const int BannedFieldNumber = 12;
    private bool banned_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Banned {
      get { return banned_; }
      set {
        banned_ = value;
      }
    }

    /// <summary>Field number for the "blocked" field.</summary>
    public const int BlockedFieldNumber = 13;
    private bool blocked_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Blocked {
      get { return blocked_; }
      set {
        blocked_ = value;
      }
    }

    /// <summary>Field number for the "avatar" field.</summary>
    public const int AvatarFieldNumber = 14;
    private global::com.zenmerix.Avatar avatar_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.Avatar Avatar {
      get { return avatar_; }
      set {
        avatar_ = value;
      }
    }

    /// <summary>Field number for the "language" field.</summary>
    public const int LanguageFieldNumber = 15;
    private int language_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Language {
      get { return language_; }
      set {
        language_ = value;
      }
    }

    /// <summary>Field number for the "tz" field.</summary>
    public const int TzFieldNumber = 16;
    private string tz_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Tz {
      get { return tz_; }
      set {
        tz_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ranks" field.</summary>
    public const int RanksFieldNumber = 17;
    /// <summary>
    /// 138 is (17 &lt;&lt; 3) | 2, field 17 with the length-delimited wire type. Each Rank in the
    /// list is written as its own tagged, length-prefixed entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.Rank> _repeated_ranks_codec
        = pb::FieldCodec.ForMessage(138, global::com.zenmerix.Rank.Parser);
    /// <summary>
    /// There is no setter, so callers change the list through the collection itself, which is never
    /// null.
    /// </summary>
    private readonly pbc::RepeatedField<global::com.zenmerix.Rank> ranks_ = new pbc::RepeatedField<global::com.zenmerix.Rank>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.Rank> Ranks {
      get { return ranks_; }
    }

    /// <summary>Field number for the "rights" field.</summary>
    public const int RightsFieldNumber = 18;
    private global::com.zenmerix.AccessRights rights_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.AccessRights Rights {
      get { return rights_; }
      set {
        rights_ = value;
      }
    }

    /// <summary>Field number for the "partnerUser" field.</summary>
    public const int PartnerUserFieldNumber = 22;
    private global::com.zenmerix.PartnerUser partnerUser_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.PartnerUser PartnerUser {
      get { return partnerUser_; }
      set {
        partnerUser_ = value;
      }
    }

    /// <summary>
    /// Holds the boxed Id only while localCase_ is Id; at any other time it is null.
    /// </summary>
    private object local_;
    /// <summary>Enum of possible cases for the "Local" oneof.</summary>
    public enum LocalOneofCase {
      None = 0,
      Id = 2,
    }
    private LocalOneofCase localCase_ = LocalOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LocalOneofCase LocalCase {
      get { return localCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearLocal() {
      // Resets both the case and the value; afterwards Id reads 0 and is no longer written.
      localCase_ = LocalOneofCase.None;
      local_ = null;
    }

    private object global_;
    /// <summary>Enum of possible cases for the "Global" oneof.</summary>
    public enum GlobalOneofCase {
      None = 0,
      WWWId = 9,
    }
    private GlobalOneofCase globalCase_ = GlobalOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GlobalOneofCase GlobalCase {
      get { return globalCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearGlobal() {
      globalCase_ = GlobalOneofCase.None;
      global_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast gives null for any object that is not a Player, and the typed overload returns
      // false for null.
      return Equals(other as Player);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Player other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      // Id is compared through its getter, so an unset Id and an Id set to 0 match here. The
      // LocalCase comparison further down separates those two cases.
      if (Id != other.Id) return false;
      if (Karma != other.Karma) return false;
      // Uses a bitwise comparison instead of ==, so a NaN equals a NaN with the same bits, and 0.0
      // and -0.0 are not equal.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(RankScore, other.RankScore)) return false;
      if (WWWId != other.WWWId) return false;
      if (Rank != other.Rank) return false;
      if (NbGames != other.NbGames) return false;
      if (Banned != other.Banned) return false;
      if (Blocked != other.Blocked) return false;
      if (!object.Equals(Avatar, other.Avatar)) return false;
      if (Language != other.Language) return false;
      if (Tz != other.Tz) return false;
      // Lists are equal only when they have the same count and equal elements in the same order.
      if(!ranks_.Equals(other.ranks_)) return false;
      if (!object.Equals(Rights, other.Rights)) return false;
      if (!object.Equals(PartnerUser, other.PartnerUser)) return false;
      if (LocalCase != other.LocalCase) return false;
      if (GlobalCase != other.GlobalCase) return false;
      // The static object.Equals is used here: two null unknown sets count as equal, and a null
      // set never equals a non-null one.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field, matching the checks in
      // WriteTo, so equal messages produce equal hashes.
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (localCase_ == LocalOneofCase.Id) hash ^= Id.GetHashCode();
      if (Karma != 0) hash ^= Karma.GetHashCode();
      if (RankScore != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(RankScore);
      if (globalCase_ == GlobalOneofCase.WWWId) hash ^= WWWId.GetHashCode();
      if (Rank != 0) hash ^= Rank.GetHashCode();
      if (NbGames != 0) hash ^= NbGames.GetHashCode();
      if (Banned != false) hash ^= Banned.GetHashCode();
      if (Blocked != false) hash ^= Blocked.GetHashCode();
      if (avatar_ != null) hash ^= Avatar.GetHashCode();
      if (Language != 0) hash ^= Language.GetHashCode();
      if (Tz.Length != 0) hash ^= Tz.GetHashCode();
      hash ^= ranks_.GetHashCode();
      if (rights_ != null) hash ^= Rights.GetHashCode();
      if (partnerUser_ != null) hash ^= PartnerUser.GetHashCode();
      // The case values are mixed in because Id = 0 contributes 0.GetHashCode(), which is 0.
      // XORing in LocalOneofCase.Id (2) makes "set to 0" hash differently from "unset".
      hash ^= (int) localCase_;
      hash ^= (int) globalCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text meant for logging and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Name.Length != 0) {
        // 10 = (1 << 3) | 2: field 1 with the length-delimited type, followed by the UTF-8 string
        // with its length prefix.
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (localCase_ == LocalOneofCase.Id) {
        // 16 = (2 << 3) | 0, a varint. The guard checks the oneof case, not the value, so an
        // explicit 0 is still emitted.
        output.WriteRawTag(16);
        output.WriteInt32(Id);
      }
      if (Karma != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Karma);
      }
      if (RankScore != 0D) {
        // 57 = (7 << 3) | 1, a fixed 64-bit value. Because -0.0 == 0D, a negative zero is not
        // written either.
        output.WriteRawTag(57);
        output.WriteDouble(RankScore);
      }
      if (globalCase_ == GlobalOneofCase.WWWId) {
        output.WriteRawTag(72);
        output.WriteInt32(WWWId);
      }
      if (Rank != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(Rank);
      }
      if (NbGames != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(NbGames);
      }
      if (Banned != false) {
        output.WriteRawTag(96);
        output.WriteBool(Banned);
      }
      if (Blocked != false) {
        output.WriteRawTag(104);
        output.WriteBool(Blocked);
      }
      if (avatar_ != null) {
        output.WriteRawTag(114);
        output.WriteMessage(Avatar);
      }
      if (Language != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(Language);
      }
      if (Tz.Length != 0) {
        // Field numbers above 15 make the tag larger than 127, so the varint needs two bytes: (16
        // << 3) | 2 = 130, encoded as 130, 1.
        output.WriteRawTag(130, 1);
        output.WriteString(Tz);
      }
      // Each element is written with the codec's tag 138; an empty list writes nothing.
      ranks_.WriteTo(output, _repeated_ranks_codec);
      if (rights_ != null) {
        output.WriteRawTag(146, 1);
        output.WriteMessage(Rights);
      }
      if (partnerUser_ != null) {
        // (22 << 3) | 2 = 178, encoded as the two bytes 178, 1.
        output.WriteRawTag(178, 1);
        output.WriteMessage(PartnerUser);
      }
      if (_unknownFields != null) {
        // Retained unknown fields go out after all known fields.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // The result must equal the number of bytes WriteTo emits, because it becomes the length
      // prefix when a Player is nested inside another message.
      int size = 0;
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (localCase_ == LocalOneofCase.Id) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Karma != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Karma);
      }
      if (RankScore != 0D) {
        // One tag byte plus the eight bytes of a fixed 64-bit double.
        size += 1 + 8;
      }
      if (globalCase_ == GlobalOneofCase.WWWId) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(WWWId);
      }
      if (Rank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rank);
      }
      if (NbGames != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NbGames);
      }
      if (Banned != false) {
        // A bool is a one-byte varint, plus one byte for the tag.
        size += 1 + 1;
      }
      if (Blocked != false) {
        size += 1 + 1;
      }
      if (avatar_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Avatar);
      }
      if (Language != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Language);
      }
      if (Tz.Length != 0) {
        // The 2 counts the two-byte tag of field 16; rights and partnerUser below add 2 for the
        // same reason.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Tz);
      }
      size += ranks_.CalculateSize(_repeated_ranks_codec);
      if (rights_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Rights);
      }
      if (partnerUser_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PartnerUser);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Player other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field here to 0, false or
      // "". Clear such a field on the target directly.
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Karma != 0) {
        Karma = other.Karma;
      }
      if (other.RankScore != 0D) {
        RankScore = other.RankScore;
      }
      if (other.Rank != 0) {
        Rank = other.Rank;
      }
      if (other.NbGames != 0) {
        NbGames = other.NbGames;
      }
      if (other.Banned != false) {
        Banned = other.Banned;
      }
      if (other.Blocked != false) {
        Blocked = other.Blocked;
      }
      if (other.avatar_ != null) {
        // A nested message is merged field by field into the existing instance rather than
        // replaced. An empty instance is created first when this side has none.
        if (avatar_ == null) {
          avatar_ = new global::com.zenmerix.Avatar();
        }
        Avatar.MergeFrom(other.Avatar);
      }
      if (other.Language != 0) {
        Language = other.Language;
      }
      if (other.Tz.Length != 0) {
        Tz = other.Tz;
      }
      // Repeated entries are appended: merging a source with ranks [x] into a target with [y]
      // gives [y, x].
      ranks_.Add(other.ranks_);
      if (other.rights_ != null) {
        if (rights_ == null) {
          rights_ = new global::com.zenmerix.AccessRights();
        }
        Rights.MergeFrom(other.Rights);
      }
      if (other.partnerUser_ != null) {
        if (partnerUser_ == null) {
          partnerUser_ = new global::com.zenmerix.PartnerUser();
        }
        PartnerUser.MergeFrom(other.PartnerUser);
      }
      // The oneof is copied whenever the source's case is Id, even if the value is 0.
      switch (other.LocalCase) {
        case LocalOneofCase.Id:
          Id = other.Id;
          break;
      }

      switch (other.GlobalCase) {
        case GlobalOneofCase.WWWId:
          WWWId = other.WWWId;
          break;
      }

      // Unknown fields from both sides are combined into one set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. For a nested message,
      // ReadMessage limits the input to its length prefix, so the loop stops at the end of that
      // sub-message.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below is read into the unknown set, so it is written back out by
            // WriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            Name = input.ReadString();
            break;
          }
          case 16: {
            // For scalars, the last occurrence in the input wins. Reading Id sets the Local case
            // even when the value read is 0.
            Id = input.ReadInt32();
            break;
          }
          case 40: {
            Karma = input.ReadInt32();
            break;
          }
          case 57: {
            RankScore = input.ReadDouble();
            break;
          }
          case 72: {
            WWWId = input.ReadInt32();
            break;
          }
          case 80: {
            Rank = input.ReadInt32();
            break;
          }
          case 88: {
            NbGames = input.ReadInt32();
            break;
          }
          case 96: {
            Banned = input.ReadBool();
            break;
          }
          case 104: {
            Blocked = input.ReadBool();
            break;
          }
          case 114: {
            if (avatar_ == null) {
              avatar_ = new global::com.zenmerix.Avatar();
            }
            // ReadMessage merges into the existing avatar_, so repeated occurrences of field 14
            // are combined instead of replacing each other.
            input.ReadMessage(avatar_);
            break;
          }
          case 120: {
            Language = input.ReadInt32();
            break;
          }
          case 130: {
            // ReadTag returns the decoded varint 130, which is the same tag WriteTo emits as the
            // raw bytes 130, 1.
            Tz = input.ReadString();
            break;
          }
          case 138: {
            // Appends one Rank for each occurrence of tag 138 in the input.
            ranks_.AddEntriesFrom(input, _repeated_ranks_codec);
            break;
          }
          case 146: {
            if (rights_ == null) {
              rights_ = new global::com.zenmerix.AccessRights();
            }
            input.ReadMessage(rights_);
            break;
          }
          case 178: {
            if (partnerUser_ == null) {
              partnerUser_ = new global::com.zenmerix.PartnerUser();
            }
            input.ReadMessage(partnerUser_);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Describes the current activity of a player connected to the server, last time this information was sent;
  /// can be used to indicate that a player is WAITING for another player so for instance a friend can decide to
  /// join the waiting game instead of creating a new game.
  /// </summary>
  public sealed class Activity : pb::IMessage<Activity> {
    /// <summary>
    /// Every parse starts from an Activity with no unknown fields.
    /// </summary>
    private static readonly pb::MessageParser<Activity> _parser = new pb::MessageParser<Activity>(() => new Activity());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Activity> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Must match Activity's position in the schema's message list.
      get { return GameReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Activity() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Activity(Activity other) : this() {
      // Activity declares no fields, so a copy carries only the unknown fields.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Activity Clone() {
      return new Activity(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Activity);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Activity other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality depends only on unknown fields: two new instances are equal, and so are two
      // instances parsed from the same field data.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // An Activity with no unknown fields always hashes to 1.
      int hash = 1;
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
      // The output consists only of the retained unknown fields, so an Activity re-serializes the
      // fields it parsed.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Activity other) {
      if (other == null) {
        return;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Every tag lands in the unknown set, since Activity has no cases of its own.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the Activity message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// OriginalName records the schema spelling, which JSON formatting and parsing use. Unknown =
      /// 0 is the default value for any field of this enum type.
      /// </summary>
      public enum Code {
        [pbr::OriginalName("UNKNOWN")] Unknown = 0,
        /// <summary>
        ///player has connected then dropped web socket connection but not yet in Lobby
        /// </summary>
        [pbr::OriginalName("DISCONNECTED")] Disconnected = 1,
        /// <summary>
        ///player was in Lobby then dropped web socket connection
        /// </summary>
        [pbr::OriginalName("IDLE")] Idle = 2,
        /// <summary>
        ///player is connected in lobby (and no other activity)
        /// </summary>
        [pbr::OriginalName("LOBBY")] Lobby = 3,
        /// <summary>
        ///player is offline playing
        /// </summary>
        [pbr::OriginalName("PLAYING_OFFLINE")] PlayingOffline = 4,
        [pbr::OriginalName("PLAYING_ONLINE")] PlayingOnline = 5,
        /// <summary>
        ///player is waiting for game to start
        /// </summary>
        [pbr::OriginalName("WAITING")] Waiting = 6,
        /// <summary>
        ///used for specific server code (not generic)
        /// </summary>
        [pbr::OriginalName("OTHER")] Other = 7,
        /// <summary>
        ///player is connected in lobby (browsing - no real activity but might interest buddies)
        /// </summary>
        [pbr::OriginalName("BROWSING")] Browsing = 8,
        /// <summary>
        ///player is current observing
        /// </summary>
        [pbr::OriginalName("OBSERVING")] Observing = 9,
      }
    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
