#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class GameConfiguration : pb::IMessage<GameConfiguration> {
    private static readonly pb::MessageParser<GameConfiguration> _parser = new pb::MessageParser<GameConfiguration>(() => new GameConfiguration());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GameConfiguration> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[104]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameConfiguration() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameConfiguration(GameConfiguration other) : this() {
      name_ = other.name_;
      private_ = other.private_;
      lurkable_ = other.lurkable_;
      rated_ = other.rated_;
      minPlayers_ = other.minPlayers_;
      maxPlayers_ = other.maxPlayers_;
      minKarma_ = other.minKarma_;
      firstPlayer_ = other.firstPlayer_;
      gameMode_ = other.gameMode_;
      timeout_ = other.timeout_;
      data_ = other.data_;
      requireFirstUserDataRound_ = other.requireFirstUserDataRound_;
      observableBy_ = other.observableBy_;
      minRankscore_ = other.minRankscore_;
      mainVariant_ = other.mainVariant_;
      extraRankingVariants_ = other.extraRankingVariants_.Clone();
      rulesEngineVersion_ = other.rulesEngineVersion_;
      idleTime_ = other.idleTime_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameConfiguration Clone() {
      return new GameConfiguration(this);
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "private" field.</summary>
    public const int PrivateFieldNumber = 2;
    private bool private_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Private {
      get { return private_; }
      set {
        private_ = value;
      }
    }

    /// <summary>Field number for the "lurkable" field.</summary>
    public const int LurkableFieldNumber = 3;
    private bool lurkable_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Lurkable {
      get { return lurkable_; }
      set {
        lurkable_ = value;
      }
    }

    /// <summary>Field number for the "rated" field.</summary>
    public const int RatedFieldNumber = 4;
    private bool rated_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Rated {
      get { return rated_; }
      set {
        rated_ = value;
      }
    }

    /// <summary>Field number for the "min_players" field.</summary>
    public const int MinPlayersFieldNumber = 5;
    private int minPlayers_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MinPlayers {
      get { return minPlayers_; }
      set {
        minPlayers_ = value;
      }
    }

    /// <summary>Field number for the "max_players" field.</summary>
    public const int MaxPlayersFieldNumber = 6;
    private int maxPlayers_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaxPlayers {
      get { return maxPlayers_; }
      set {
        maxPlayers_ = value;
      }
    }

    /// <summary>Field number for the "min_karma" field.</summary>
    public const int MinKarmaFieldNumber = 7;
    private int minKarma_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MinKarma {
      get { return minKarma_; }
      set {
        minKarma_ = value;
      }
    }

    /// <summary>Field number for the "first_player" field.</summary>
    public const int FirstPlayerFieldNumber = 8;
    private int firstPlayer_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FirstPlayer {
      get { return firstPlayer_; }
      set {
        firstPlayer_ = value;
      }
    }

    /// <summary>Field number for the "game_mode" field.</summary>
    public const int GameModeFieldNumber = 9;
    private global::com.zenmerix.async.GameConfiguration.Types.GameMode gameMode_ = global::com.zenmerix.async.GameConfiguration.Types.GameMode.DefaultMode;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameConfiguration.Types.GameMode GameMode {
      get { return gameMode_; }
      set {
        gameMode_ = value;
      }
    }

    /// <summary>Field number for the "timeout" field.</summary>
    public const int TimeoutFieldNumber = 10;
    private int timeout_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Timeout {
      get { return timeout_; }
      set {
        timeout_ = value;
      }
    }

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 11;
    private pb::ByteString data_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString Data {
      get { return data_; }
      set {
        data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "require_first_user_data_round" field.</summary>
    public const int RequireFirstUserDataRoundFieldNumber = 12;
    private bool requireFirstUserDataRound_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool RequireFirstUserDataRound {
      get { return requireFirstUserDataRound_; }
      set {
        requireFirstUserDataRound_ = value;
      }
    }

    /// <summary>Field number for the "observable_by" field.</summary>
    public const int ObservableByFieldNumber = 13;
    private global::com.zenmerix.async.GameConfiguration.Types.Observers observableBy_ = global::com.zenmerix.async.GameConfiguration.Types.Observers.DefaultObservers;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameConfiguration.Types.Observers ObservableBy {
      get { return observableBy_; }
      set {
        observableBy_ = value;
      }
    }

    /// <summary>Field number for the "min_rankscore" field.</summary>
    public const int MinRankscoreFieldNumber = 14;
    private int minRankscore_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MinRankscore {
      get { return minRankscore_; }
      set {
        minRankscore_ = value;
      }
    }

    /// <summary>Field number for the "main_variant" field.</summary>
    public const int MainVariantFieldNumber = 15;
    private string mainVariant_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MainVariant {
      get { return mainVariant_; }
      set {
        mainVariant_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "extra_ranking_variants" field.</summary>
    public const int ExtraRankingVariantsFieldNumber = 16;
    private static readonly pb::FieldCodec<string> _repeated_extraRankingVariants_codec
        = pb::FieldCodec.ForString(130);
    private readonly pbc::RepeatedField<string> extraRankingVariants_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> ExtraRankingVariants {
      get { return extraRankingVariants_; }
    }

    /// <summary>Field number for the "rules_engine_version" field.</summary>
    public const int RulesEngineVersionFieldNumber = 17;
    private int rulesEngineVersion_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RulesEngineVersion {
      get { return rulesEngineVersion_; }
      set {
        rulesEngineVersion_ = value;
      }
    }

    /// <summary>Field number for the "idle_time" field.</summary>
    public const int IdleTimeFieldNumber = 18;
    private int idleTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int IdleTime {
      get { return idleTime_; }
      set {
        idleTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GameConfiguration);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GameConfiguration other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      if (Private != other.Private) return false;
      if (Lurkable != other.Lurkable) return false;
      if (Rated != other.Rated) return false;
      if (MinPlayers != other.MinPlayers) return false;
      if (MaxPlayers != other.MaxPlayers) return false;
      if (MinKarma != other.MinKarma) return false;
      if (FirstPlayer != other.FirstPlayer) return false;
      if (GameMode != other.GameMode) return false;
      if (Timeout != other.Timeout) return false;
      if (Data != other.Data) return false;
      if (RequireFirstUserDataRound != other.RequireFirstUserDataRound) return false;
      if (ObservableBy != other.ObservableBy) return false;
      if (MinRankscore != other.MinRankscore) return false;
      if (MainVariant != other.MainVariant) return false;
      if(!extraRankingVariants_.Equals(other.extraRankingVariants_)) return false;
      if (RulesEngineVersion != other.RulesEngineVersion) return false;
      if (IdleTime != other.IdleTime) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Private != false) hash ^= Private.GetHashCode();
      if (Lurkable != false) hash ^= Lurkable.GetHashCode();
      if (Rated != false) hash ^= Rated.GetHashCode();
      if (MinPlayers != 0) hash ^= MinPlayers.GetHashCode();
      if (MaxPlayers != 0) hash ^= MaxPlayers.GetHashCode();
      if (MinKarma != 0) hash ^= MinKarma.GetHashCode();
      if (FirstPlayer != 0) hash ^= FirstPlayer.GetHashCode();
      if (GameMode != global::com.zenmerix.async.GameConfiguration.Types.GameMode.DefaultMode) hash ^= GameMode.GetHashCode();
      if (Timeout != 0) hash ^= Timeout.GetHashCode();
      if (Data.Length != 0) hash ^= Data.GetHashCode();
      if (RequireFirstUserDataRound != false) hash ^= RequireFirstUserDataRound.GetHashCode();
      if (ObservableBy != global::com.zenmerix.async.GameConfiguration.Types.Observers.DefaultObservers) hash ^= ObservableBy.GetHashCode();
      if (MinRankscore != 0) hash ^= MinRankscore.GetHashCode();
      if (MainVariant.Length != 0) hash ^= MainVariant.GetHashCode();
      hash ^= extraRankingVariants_.GetHashCode();
      if (RulesEngineVersion != 0) hash ^= RulesEngineVersion.GetHashCode();
      if (IdleTime != 0) hash ^= IdleTime.GetHashCode();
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
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (Private != false) {
        output.WriteRawTag(16);
        output.WriteBool(Private);
      }
      if (Lurkable != false) {
        output.WriteRawTag(24);
        output.WriteBool(Lurkable);
      }
      if (Rated != false) {
        output.WriteRawTag(32);
        output.WriteBool(Rated);
      }
      if (MinPlayers != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(MinPlayers);
      }
      if (MaxPlayers != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(MaxPlayers);
      }
      if (MinKarma != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(MinKarma);
      }
      if (FirstPlayer != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(FirstPlayer);
      }
      if (GameMode != global::com.zenmerix.async.GameConfiguration.Types.GameMode.DefaultMode) {
        output.WriteRawTag(72);
        output.WriteEnum((int) GameMode);
      }
      if (Timeout != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(Timeout);
      }
      if (Data.Length != 0) {
        output.WriteRawTag(90);
        output.WriteBytes(Data);
      }
      if (RequireFirstUserDataRound != false) {
        output.WriteRawTag(96);
        output.WriteBool(RequireFirstUserDataRound);
      }
      if (ObservableBy != global::com.zenmerix.async.GameConfiguration.Types.Observers.DefaultObservers) {
        output.WriteRawTag(104);
        output.WriteEnum((int) ObservableBy);
      }
      if (MinRankscore != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(MinRankscore);
      }
      if (MainVariant.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(MainVariant);
      }
      extraRankingVariants_.WriteTo(output, _repeated_extraRankingVariants_codec);
      if (RulesEngineVersion != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(RulesEngineVersion);
      }
      if (IdleTime != 0) {
        output.WriteRawTag(144, 1);
        output.WriteInt32(IdleTime);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Private != false) {
        size += 1 + 1;
      }
      if (Lurkable != false) {
        size += 1 + 1;
      }
      if (Rated != false) {
        size += 1 + 1;
      }
      if (MinPlayers != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MinPlayers);
      }
      if (MaxPlayers != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxPlayers);
      }
      if (MinKarma != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MinKarma);
      }
      if (FirstPlayer != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FirstPlayer);
      }
      if (GameMode != global::com.zenmerix.async.GameConfiguration.Types.GameMode.DefaultMode) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) GameMode);
      }
      if (Timeout != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Timeout);
      }
      if (Data.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Data);
      }
      if (RequireFirstUserDataRound != false) {
        size += 1 + 1;
      }
      if (ObservableBy != global::com.zenmerix.async.GameConfiguration.Types.Observers.DefaultObservers) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ObservableBy);
      }
      if (MinRankscore != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MinRankscore);
      }
      if (MainVariant.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MainVariant);
      }
      size += extraRankingVariants_.CalculateSize(_repeated_extraRankingVariants_codec);
      if (RulesEngineVersion != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(RulesEngineVersion);
      }
      if (IdleTime != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(IdleTime);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GameConfiguration other) {
      if (other == null) {
        return;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Private != false) {
        Private = other.Private;
      }
      if (other.Lurkable != false) {
        Lurkable = other.Lurkable;
      }
      if (other.Rated != false) {
        Rated = other.Rated;
      }
      if (other.MinPlayers != 0) {
        MinPlayers = other.MinPlayers;
      }
      if (other.MaxPlayers != 0) {
        MaxPlayers = other.MaxPlayers;
      }
      if (other.MinKarma != 0) {
        MinKarma = other.MinKarma;
      }
      if (other.FirstPlayer != 0) {
        FirstPlayer = other.FirstPlayer;
      }
      if (other.GameMode != global::com.zenmerix.async.GameConfiguration.Types.GameMode.DefaultMode) {
        GameMode = other.GameMode;
      }
      if (other.Timeout != 0) {
        Timeout = other.Timeout;
      }
      if (other.Data.Length != 0) {
        Data = other.Data;
      }
      if (other.RequireFirstUserDataRound != false) {
        RequireFirstUserDataRound = other.RequireFirstUserDataRound;
      }
      if (other.ObservableBy != global::com.zenmerix.async.GameConfiguration.Types.Observers.DefaultObservers) {
        ObservableBy = other.ObservableBy;
      }
      if (other.MinRankscore != 0) {
        MinRankscore = other.MinRankscore;
      }
      if (other.MainVariant.Length != 0) {
        MainVariant = other.MainVariant;
      }
      extraRankingVariants_.Add(other.extraRankingVariants_);
      if (other.RulesEngineVersion != 0) {
        RulesEngineVersion = other.RulesEngineVersion;
      }
      if (other.IdleTime != 0) {
        IdleTime = other.IdleTime;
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
          case 10: {
            Name = input.ReadString();
            break;
          }
          case 16: {
            Private = input.ReadBool();
            break;
          }
          case 24: {
            Lurkable = input.ReadBool();
            break;
          }
          case 32: {
            Rated = input.ReadBool();
            break;
          }
          case 40: {
            MinPlayers = input.ReadInt32();
            break;
          }
          case 48: {
            MaxPlayers = input.ReadInt32();
            break;
          }
          case 56: {
            MinKarma = input.ReadInt32();
            break;
          }
          case 64: {
            FirstPlayer = input.ReadInt32();
            break;
          }
          case 72: {
            GameMode = (global::com.zenmerix.async.GameConfiguration.Types.GameMode) input.ReadEnum();
            break;
          }
          case 80: {
            Timeout = input.ReadInt32();
            break;
          }
          case 90: {
            Data = input.ReadBytes();
            break;
          }
          case 96: {
            RequireFirstUserDataRound = input.ReadBool();
            break;
          }
          case 104: {
            ObservableBy = (global::com.zenmerix.async.GameConfiguration.Types.Observers) input.ReadEnum();
            break;
          }
          case 112: {
            MinRankscore = input.ReadInt32();
            break;
          }
          case 122: {
            MainVariant = input.ReadString();
            break;
          }
          case 130: {
            extraRankingVariants_.AddEntriesFrom(input, _repeated_extraRankingVariants_codec);
            break;
          }
          case 136: {
            RulesEngineVersion = input.ReadInt32();
            break;
          }
          case 144: {
            IdleTime = input.ReadInt32();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the GameConfiguration message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      public enum GameMode {
        [global::System.ObsoleteAttribute]
        [pbr::OriginalName("DEFAULT_MODE")] DefaultMode = 0,
        [pbr::OriginalName("SYNCHRONOUS")] Synchronous = 1,
        [pbr::OriginalName("ASYNCHRONOUS")] Asynchronous = 2,
      }

      public enum Observers {
        [pbr::OriginalName("DEFAULT_OBSERVERS")] DefaultObservers = 0,
        [pbr::OriginalName("ALL")] All = 1,
        [pbr::OriginalName("BUDDIES")] Buddies = 2,
        [pbr::OriginalName("TOURNAMENT")] Tournament = 3,
      }

    }
    #endregion

  }

}

#endregion Designer generated code
