/*
 * Keeps local (offline) games on disk and carries the parameters used to set up online games.
 * LocalGameSave snapshots a TM_GameInfo; on Save it packs the live game state and state summary
 * into byte arrays before handing itself to SaveManager, and after loading DeserializePostProcess
 * unpacks them again. SaveGameManager.Initialize must run once at start-up. It loads every
 * LocalGameSave, passes each through SaveVersioning so its SaveVersion is stepped up to the
 * current one, deletes saves that fail, and moves games kept in the configuration into their own
 * files. OnlineGameParameters stores three-state options as -1 unset, 0 off, 1 on, and resolves
 * the unset ones when a game is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Game.Domain.GameState;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using Eppy;
using Google.Protobuf;
using LorvaTor;
using LorvaTor.Localization;
using UnityEngine;
using GameState = TerraformingMarsProto.GameState;
using LorvaTor.EltaVio;
using Newtonsoft.Json;
using LorvaTor.SaveModule;

/// <summary>
/// Persisted record of one local game. Fields marked JsonIgnore exist only in memory. They are
/// rebuilt from the byte-array fields by DeserializePostProcess, and Save writes them back into
/// those fields.
/// </summary>
[Serializable]
public class LocalGameSave : BaseSave
{
    // Not serializable but used by the client
    [JsonIgnore] public GameStateBase GameStateBase { get; set; }
    [JsonIgnore] public TerraformingMarsProto.StateSummary StateSummary { get; set; }

    /// <summary>
    /// Copied from the game info at construction so the save can be matched to its game.
    /// </summary>
    public long GameID;
    /// <summary>
    /// Version stamp read by SaveVersioning.TryMigrateSave. Every migration step sets it to its own
    /// target version.
    /// </summary>
    public int SaveVersion;

    public DateTime DateCreated = DateTime.Now;
    public DateTime DatePlayed = DateTime.Now;

    /// <summary>
    /// Copy of the player order the game started with. It is taken from GameStateBase.NextPlayers
    /// when the save is constructed.
    /// </summary>
    public List<int> StartingPlayerOrder = new List<int>();

    public bool UseBeginnerCorporation = true;

    [JsonProperty]
    public List<LocalGameSavePlayerInfo> Players = new List<LocalGameSavePlayerInfo>();

    /// <summary>
    /// Older saves kept the whole proto state here. DeserializePostProcess reads it only when no
    /// binary state exists, then sets it to null so it is not written again.
    /// </summary>
    [JsonProperty] private GameState GameState = null; // legacy not used anymore in binary
    /// <summary>
    /// The enum is stored as an int so the persisted value is a plain number. The GameVariant
    /// property converts it in both directions.
    /// </summary>
    [SerializeField, JsonProperty] private int m_GameVariant;
    /// <summary>
    /// Protobuf bytes of GameStateBase. They are filled only inside Save and emptied again after
    /// loading.
    /// </summary>
    [JsonProperty] private byte[] GameStateBinary;

    [JsonProperty]
    private byte[] StateSummaryBinary;

    public int GameSeed;
    public bool IsTutorial;
    public EStateMachine StateMachineID;
    public bool UsePreludePhase;
    public bool UseTR63;
    public EBoardType BoardType;
    public List<EGameExtension> ExtensionActionCards;
    public List<EGameExtension> ExtensionCorporationCards;
    public int CorporationCardsDrawType;
    public bool isDraftVariante;

    public EGameVariant GameVariant
    {
        get => (EGameVariant)m_GameVariant;
        set => m_GameVariant = (int)value;
    }

    public LocalGameSave() { }

    /// <summary>
    /// Captures everything needed to resume the given game. The binary fields stay null until Save
    /// fills them.
    /// </summary>
    public LocalGameSave(TM_GameInfo aGameInfo)
    {
        GameStateBase = aGameInfo.GameState.Base;
        StateSummary = aGameInfo.GameState.StateSummary;
        GameState = null;
        GameStateBinary = null;
        StateSummaryBinary = null;

        foreach (int playerId in aGameInfo.GetPlayersLocalIDs())
        {
            Players.Add(new LocalGameSavePlayerInfo(aGameInfo.GetPlayerWithLocalId(playerId)));
        }

        // A new list, so later changes to NextPlayers do not alter the saved starting order.
        StartingPlayerOrder = new List<int>(aGameInfo.GameState.Base.NextPlayers);
        m_GameVariant = (int)aGameInfo.GameVariantInfo.VariantType;
        GameSeed = aGameInfo.GameSeed;
        StateMachineID = aGameInfo.CurrentStateMachineID;
        UsePreludePhase = aGameInfo.UsePreludePhase;
        UseTR63 = aGameInfo.UseTR63;
        BoardType = aGameInfo.BoardType;
        ExtensionActionCards = aGameInfo.ExtensionActionCards;
        ExtensionCorporationCards = aGameInfo.ExtensionCorporationCards;
        CorporationCardsDrawType = aGameInfo.CorporationCardsDrawType;
        isDraftVariante = aGameInfo.IsDraftVariantGame();
        UseBeginnerCorporation = aGameInfo.UseBeginnerCorporation;

        // Stamped with the current version, so a save written now needs no migration steps on the
        // next load.
        SaveVersion = MonoSingleton<SaveGameManager>.Instance.GameSaveVersioning.CurrentSaveVersion;
        GameID = aGameInfo.GameID;
    }

    /// <summary>
    /// Writes this save's extension settings onto source, or onto a new object when source is null,
    /// and returns it. Booleans become 1 or 0, never -1. Assigning the card lists goes through
    /// setters that clear the existing card dictionaries first, so any selection already in source
    /// is replaced. The card lists must be non-null; loaded saves get empty lists from
    /// DeserializePostProcess.
    /// </summary>
    public OnlineGameParameters GetExtensionParameters(OnlineGameParameters source = null)
    {
        OnlineGameParameters onlineGameParameters = source != null ? source : new OnlineGameParameters();
        onlineGameParameters.UseTR63 = UseTR63 ? 1 : 0;
        onlineGameParameters.UsePreludePhase = UsePreludePhase ? 1 : 0;
        onlineGameParameters.BoardType = BoardType;
        onlineGameParameters.ActionCardsInUse = ExtensionActionCards;
        onlineGameParameters.CorporationCardsInUse = ExtensionCorporationCards;
        onlineGameParameters.UseCorporationHighlightDraw = CorporationCardsDrawType;
        onlineGameParameters.GameVariant = GameVariant;
        onlineGameParameters.IsDraftVariantGame = isDraftVariante ? 1 : 0;
        return onlineGameParameters;
    }

    /// <summary>
    /// DatePlayed is refreshed and both in-memory objects are packed into bytes before SaveManager
    /// serializes this object. Without the packing, the JsonIgnore'd state would not reach the
    /// file. StateSummary must not be null here.
    /// </summary>
    public void Save()
    {
        DatePlayed = DateTime.Now;
        GameStateBinary = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.SerializeProtoBufData(GameStateBase);
        StateSummaryBinary = StateSummary.ToByteArray();
        SaveManager.Instance.Save(this);
    }

    /// <summary>
    /// Returns the serialized form from SaveManager without packing GameStateBase. The binary
    /// fields hold whatever the last Save or load left in them.
    /// </summary>
    public byte[] GetBytes()
    {
        DatePlayed = DateTime.Now;
        return SaveManager.Instance.GetBytes(this);
    }

    /// <summary>
    /// Deserializes the JSON as a BaseSave and converts it to T. It then runs
    /// DeserializePostProcess so the binary game state is turned back into objects. Any exception
    /// from parsing, conversion or post-processing is logged, and default(T) is returned instead of
    /// being thrown.
    /// </summary>
    public override T Deserialize<T>(string aSerializedData, JsonSerializerSettings aSettings)
    {
        try
        {
            var obj = (T) Convert.ChangeType(JsonConvert.DeserializeObject<BaseSave>(aSerializedData, aSettings), typeof(T));
            obj.DeserializePostProcess();
            return obj;
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            return default(T);
        }
    }

    /// <summary>
    /// Rebuilds the in-memory state after loading, in priority order. For the game state: binary
    /// bytes first, then the legacy proto's Base, otherwise GameStateBase is left unchanged. For
    /// the summary: bytes if present, otherwise a generated default, so StateSummary is never null
    /// afterwards.
    /// </summary>
    public override void DeserializePostProcess()
    {
        // An empty array is treated the same as null, so a save that was written without a packed
        // state falls through to the legacy field.
        if (GameStateBinary != null &&  GameStateBinary.Length != 0)
        {
            GameStateBase = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.DeserializeProtoBufData<GameStateBase>(GameStateBinary);
        }
        else if (GameState != null)
        {
            GameStateBase = GameState.Base;
        }
        // Both game-state sources are dropped so the next Save does not persist the legacy object
        // or stale bytes.
        GameState = null;
        GameStateBinary = null;

        if (StateSummaryBinary != null && StateSummaryBinary.Length != 0)
        {
            TerraformingMarsProto.StateSummary stateSummary = new TerraformingMarsProto.StateSummary();
            stateSummary.MergeFrom(StateSummaryBinary);
            StateSummary = stateSummary;
        }
        else
        {
            StateSummary = TerraformingMarsProto.TerraformingMarsProtoExtensions.GenerateDefaultStateSummary();
        }

        // Saves written without extension lists get empty ones, so GetExtensionParameters can
        // iterate them.
        if (ExtensionActionCards == null)
        {
            ExtensionActionCards = new List<EGameExtension>();
        }

        if (ExtensionCorporationCards == null)
        {
            ExtensionCorporationCards = new List<EGameExtension>();
        }
    }
}

/// <summary>
/// Per-player entry of a local save. It records whether the seat is human or AI and, for AI, its
/// level, keyed by the player's local ID.
/// </summary>
[Serializable]
public class LocalGameSavePlayerInfo
{
    public int PlayerLocalID;

    /// <summary>
    /// Enums are stored as ints, as in LocalGameSave, and exposed through the typed properties
    /// below.
    /// </summary>
    [SerializeField, JsonProperty] private int m_AgentType;
    [SerializeField, JsonProperty] private int m_AILevel;

    public EAgentType AgentType
    {
        get => (EAgentType)m_AgentType;
        set => m_AgentType = (int)value;
    }

    public EAILevel AILevel
    {
        get => (EAILevel)m_AILevel;
        set => m_AILevel = (int)value;
    }

    public LocalGameSavePlayerInfo() { }

    /// <summary>
    /// Any agent that is a TM_AIAgent is recorded as AI; every other agent is recorded as Human.
    /// </summary>
    public LocalGameSavePlayerInfo(TM_Player aPlayer)
    {
        m_AgentType = aPlayer.Agent is TM_AIAgent ? (int)EAgentType.AI : (int)EAgentType.Human;
        PlayerLocalID = aPlayer.LocalID;

        if (aPlayer.Agent is TM_AIAgent)
        {
            // Only AI seats set the level. For humans m_AILevel stays 0, which the AILevel
            // property casts to EAILevel unchanged.
            m_AILevel = (int)(aPlayer.Agent as TM_AIAgent).AILevel;
        }
    }
}

/// <summary>
/// Settings for creating or filtering online games. Int options use -1 for "not specified", 0 for
/// off and 1 for on. The card dictionaries follow the same scheme per extension, where a missing
/// key counts as unspecified.
/// </summary>
[Serializable]
public class OnlineGameParameters
{
    public int MinimumRank = 0;
    public bool UseKarma = false;
    public int MinimumKarma = 1;
    /// <summary>
    /// -1 is the unspecified value; ResetForGameCreation turns it into 0.
    /// </summary>
    public int IsRankedGame = -1;
    public int UseBotSwap = -1;
    public int UsePreludePhase = -1;
    public int UseTR63 = -1;
    public int UseCorporationHighlightDraw = -1;
    public EBoardType? BoardType = null;
    public int GameTime = -1;
    public string GameName = String.Empty;
    public Dictionary<EGameExtension, int> useActionCards = new Dictionary<EGameExtension, int>();
    public Dictionary<EGameExtension, int> useCorporationCards = new Dictionary<EGameExtension, int>();
    public EGameVariant GameVariant = EGameVariant.Any;
    public int NbPlayers = 1;
    public int IsDraftVariantGame = -1;

    /// <summary>
    /// Each entry pairs a display label with a duration in seconds, for example 1800 for "30" and
    /// 86400 for "1". Labels repeat, since "1" is used for both 3600 and 86400, so a label alone
    /// does not identify an entry.
    /// </summary>
    public static readonly List<TupleLH<string, int>> AllowedTimes = new List<TupleLH<string, int>>()
    {
        new TupleLH<string, int>("30",   1800),
        new TupleLH<string, int>("45",   2700),
        new TupleLH<string, int>("1",    3600),
        new TupleLH<string, int>("2",    7200),
        new TupleLH<string, int>("5",   18000),
        new TupleLH<string, int>("1",   86400),
        new TupleLH<string, int>("5",  432000),
        new TupleLH<string, int>("15",1296000),
        new TupleLH<string, int>("30",2592000),
        new TupleLH<string, int>("45",3888000)
    };

    public static readonly List<EGameVariant> AllowedGameVariant = new List<EGameVariant>() { EGameVariant.Cheat1, EGameVariant.CorporateEra };

    public static readonly List<EBoardType> AvailableMaps = new List<EBoardType>() { EBoardType.Tharsis, EBoardType.Hellas, EBoardType.Elysium };

    public const int MaxGameNameLength = 16;

    /// <summary>
    /// The player count filter's value for any number of players.
    /// </summary>
    public const int SINGLE_PLAYER_MODE = 1;

    /// <summary>
    /// Turn timeouts in seconds, as in AllowedTimes.
    /// </summary>
    public const int TIME_ONE_HOUR = 3600;
    public const int TIME_ONE_DAY = 86400;

    public OnlineGameParameters() { }

    /// <summary>
    /// Replaces every unspecified (-1) option with a concrete default so a game can be created.
    /// Options that already have values are kept. A negative GameTime becomes 3, Any becomes
    /// Cheat1, and the on/off ints become 0. Because of lifted comparison on EBoardType?, a null
    /// BoardType makes the test false and stays null; only a non-null value below Tharsis is raised
    /// to Tharsis.
    /// </summary>
    public void ResetForGameCreation()
    {
        GameTime = (GameTime < 0) ? 3 : GameTime;
        GameVariant = (GameVariant == EGameVariant.Any) ? EGameVariant.Cheat1 : GameVariant;
        BoardType = (BoardType < EBoardType.Tharsis) ? EBoardType.Tharsis : BoardType;
        UseBotSwap = (UseBotSwap < 0) ? 0 : UseBotSwap;
        UseTR63 = (UseTR63 < 0) ? 0 : UseTR63;
        UseCorporationHighlightDraw = (UseCorporationHighlightDraw < 0) ? 0 : UseCorporationHighlightDraw;
        UsePreludePhase = (UsePreludePhase < 0) ? 0 : UsePreludePhase;
        IsDraftVariantGame = (IsDraftVariantGame < 0) ? 0 : IsDraftVariantGame;
        IsRankedGame = (IsRankedGame < 0) ? 0 : IsRankedGame;

        // Card entries left at -1 are set to 0, so every specified extension ends up explicitly on
        // or off.
        ClearUndefinedActionCardInUse();
        ClearUndefinedCorporationCardInUse();
    }

    /// <summary>
    /// Iterates over a ToList copy because writing to the dictionary while enumerating it directly
    /// would throw.
    /// </summary>
    private void ClearUndefinedActionCardInUse()
    {
        foreach (KeyValuePair<EGameExtension, int> cardInUse in useActionCards.ToList())
        {
            if (cardInUse.Value < 0)
            {
                useActionCards[cardInUse.Key] = 0;
            }
        }
    }
    private void ClearUndefinedCorporationCardInUse()
    {
        foreach (KeyValuePair<EGameExtension, int> cardInUse in useCorporationCards.ToList())
        {
            if (cardInUse.Value < 0)
            {
                useCorporationCards[cardInUse.Key] = 0;
            }
        }
    }

    /// <summary>
    /// The getter lists the extensions whose flag is exactly 1; entries at 0 or -1 are left out.
    /// The setter replaces the whole dictionary with the given extensions, each set to 1. The given
    /// list must not contain duplicates, because Dictionary.Add throws on a repeated key.
    /// </summary>
    public List<EGameExtension> ActionCardsInUse
    {
        get
        {
            return useActionCards.Where(kvp => kvp.Value == 1).Select(kvp => kvp.Key).ToDictionary(kvp => kvp, kvp => kvp).Keys.ToList();
        }
        set
        {
            ClearActionCardsInUse();
            foreach (EGameExtension extension in value)
            {
                useActionCards.Add(extension, 1);
            }
        }
    }
    public void ClearActionCardsInUse()
    {
        useActionCards.Clear();
    }
    public bool IsActionCardsSpecified(EGameExtension extension)
    {
        return useActionCards.ContainsKey(extension);
    }
    /// <summary>
    /// True when at least one EGameExtension value has a key in useActionCards, whatever its flag.
    /// A dictionary holding only 0 entries still counts as specified.
    /// </summary>
    public bool IsActionCardsSpecified()
    {
        bool actionCardsSpecified = false;
        foreach (EGameExtension extension in Enum.GetValues(typeof(EGameExtension)))
        {
            if (IsActionCardsSpecified(extension))
            {
                actionCardsSpecified = true;
                break;
            }
        }
        return actionCardsSpecified;
    }
    /// <summary>
    /// Returns the stored flag (0 or 1 normally) or -1 when the extension has no entry.
    /// </summary>
    public int UseActionCards(EGameExtension extension)
    {
        if (useActionCards.ContainsKey(extension))
        {
            return useActionCards[extension];
        }
        return -1;
    }
    public bool UseAnyActionCards()
    {
        return useActionCards.ContainsValue(1);
    }
    /// <summary>
    /// Flips 1 to 0 and any other stored value to 1. A missing extension is added as 1, so the
    /// first toggle always turns it on.
    /// </summary>
    public void ToggleActionCardsInUse(EGameExtension extension)
    {
        if (useActionCards.ContainsKey(extension))
        {
            useActionCards[extension] = (useActionCards[extension] == 1) ? 0 : 1;
        }
        else
        {
            useActionCards.Add(extension, 1);
        }
    }


    /// <summary>
    /// Same rules as ActionCardsInUse, applied to corporation cards: the getter keeps flags equal
    /// to 1, and the setter clears the dictionary, then adds each item as 1.
    /// </summary>
    public List<EGameExtension> CorporationCardsInUse
    {
        get
        {
            return useCorporationCards.Where(kvp => kvp.Value == 1).Select(kvp => kvp.Key).ToDictionary(kvp => kvp, kvp => kvp).Keys.ToList();
        }
        set
        {
            ClearCorporationCardsInUse();
            foreach (EGameExtension extension in value)
            {
                useCorporationCards.Add(extension, 1);
            }
        }
    }
    public void ClearCorporationCardsInUse()
    {
        useCorporationCards.Clear();
    }
    public bool IsCorporationCardsSpecified(EGameExtension extension)
    {
        return useCorporationCards.ContainsKey(extension);
    }
    public bool IsCorporationCardsSpecified()
    {
        bool corporationCardsSpecified = false;
        foreach (EGameExtension extension in Enum.GetValues(typeof(EGameExtension)))
        {
            if (IsCorporationCardsSpecified(extension))
            {
                corporationCardsSpecified = true;
                break;
            }
        }
        return corporationCardsSpecified;
    }
    public int UseCorporationCards(EGameExtension extension)
    {
        if (useCorporationCards.ContainsKey(extension))
        {
            return useCorporationCards[extension];
        }
        return -1;
    }
    public bool UseAnyCorporationCards()
    {
        return useCorporationCards.ContainsValue(1);
    }
    public void ToggleCorporationCardsInUse(EGameExtension extension)
    {
        if (useCorporationCards.ContainsKey(extension))
        {
            useCorporationCards[extension] = (useCorporationCards[extension] == 1) ? 0 : 1;
        }
        else
        {
            useCorporationCards.Add(extension, 1);
        }
    }

    /// <summary>
    /// Returns the given name unchanged unless it is null or empty. In that case it fills a
    /// localized template by replacing '%' with the connected player's name, shortened so the
    /// result stays near MaxGameNameLength.
    /// </summary>
    public static string GetSafeGameName(string aGameName)
    {
        string safeGameName;
        if (String.IsNullOrEmpty(aGameName))
        {
            safeGameName = LocalizationInterface.GetLocalizedText("Menus/DefaultGameName");
            // The room left for the player name is the limit minus the template length without its
            // '%' placeholder. For example, a 10-character template leaves 16 - 9 = 7 characters
            // for the name.
            int overflowSafeSubstringLength = MaxGameNameLength - (safeGameName.Length - 1);
            string playerName = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.Name.GetOverflowSafeSubstring(overflowSafeSubstringLength, "...");
            safeGameName = safeGameName.Replace("%", playerName);
        }
        else
        {
            safeGameName = aGameName;
        }
        return safeGameName;
    }

    /// <summary>
    /// aGameTime is an index into AllowedTimes, not a duration; an index outside 0–9 throws.
    /// GetTimeInt below uses the same index to read the seconds.
    /// </summary>
    public static string GetTimeString(int aGameTime)
    {
        return AllowedTimes[aGameTime].Item1;
    }

    public static int GetTimeInt(int aGameTime)
    {
        return AllowedTimes[aGameTime].Item2;
    }

    /// <summary>
    /// Reverse lookup from seconds to label, for example 7200 gives "2". Returns "" when no entry
    /// has that duration.
    /// </summary>
    public static string GetTimeStringFromValue(int aGameTime)
    {
        for (int timeIndex = 0; timeIndex < AllowedTimes.Count; ++timeIndex)
        {
            if (AllowedTimes[timeIndex].Item2 == aGameTime)
            {
                return AllowedTimes[timeIndex].Item1;
            }
        }

        return "";
    }

    /// <summary>
    /// For each store extension, turns off options that need Prelude or Hellas when that extension
    /// is not unlocked. Store extensions of any other type are passed over by the switch.
    /// </summary>
    public void SanitizeParametersForExtensions()
    {
        foreach (TorsaNix.Store.GameExtension gameExtension in TorsaNix.Store.StoreManager.Instance.GetExtensions())
        {
            // The store entry is cast to TMGameExtension to read which EGameExtension it
            // represents.
            EGameExtension extensionType = (gameExtension as TorsaNix.Store.TMGameExtension).GameExtension;
            switch (extensionType)
            {
                case EGameExtension.Prelude:
                    SanitizeParametersForPrelude(gameExtension.IsUnlocked());
                    break;
                case EGameExtension.Hellas:
                    SanitizeParametersForHellas(gameExtension.IsUnlocked());
                    break;
            }
        }
    }

    /// <summary>
    /// When Prelude is locked, existing Prelude card entries are set to 0. Entries that were absent
    /// stay absent, meaning unspecified. The Prelude phase, TR63 and highlight-draw options are all
    /// forced to 0.
    /// </summary>
    private void SanitizeParametersForPrelude(bool preludeUnlocked)
    {
        if (!preludeUnlocked)
        {
            if (useCorporationCards.ContainsKey(EGameExtension.Prelude))
            {
                useCorporationCards[EGameExtension.Prelude] = 0;
            }
            if (useActionCards.ContainsKey(EGameExtension.Prelude))
            {
                useActionCards[EGameExtension.Prelude] = 0;
            }
            UsePreludePhase = 0;
            UseTR63 = 0;
            UseCorporationHighlightDraw = 0;
        }
    }

    /// <summary>
    /// When Hellas is locked, its card entries are set to 0 if present and the board falls back to
    /// Tharsis.
    /// </summary>
    private void SanitizeParametersForHellas(bool hellasUnlocked)
    {
        if (!hellasUnlocked)
        {
            if (useCorporationCards.ContainsKey(EGameExtension.Hellas))
            {
                useCorporationCards[EGameExtension.Hellas] = 0;
            }
            if (useActionCards.ContainsKey(EGameExtension.Hellas))
            {
                useActionCards[EGameExtension.Hellas] = 0;
            }
            BoardType = EBoardType.Tharsis;
        }
    }

    /// <summary>
    /// Seconds to index, for example 86400 gives 5. An unknown duration returns 0, which selects
    /// the first entry (1800 seconds) rather than signalling a miss.
    /// </summary>
    public static int GetTimeIndexFromValue(int aGameTime)
    {
        for (int timeIndex = 0; timeIndex < AllowedTimes.Count; ++timeIndex)
        {
            if (AllowedTimes[timeIndex].Item2 == aGameTime)
            {
                return timeIndex;
            }
        }

        return 0;
    }
}

/// <summary>
/// Singleton that owns the list of local saves. It loads and migrates them at start-up, names and
/// writes new ones, and deletes removed ones.
/// </summary>
public class SaveGameManager : MonoSingleton<SaveGameManager>
{
    [SerializeField]
    [Tooltip("Versionning system to use for game saves.")]
    private SaveVersioning m_GameSaveVersioning = new SaveVersioning();
    public SaveVersioning GameSaveVersioning => m_GameSaveVersioning;

    /// <summary>
    /// In-memory list of known local saves. GetLocalGames returns this same list, so callers see
    /// later additions and removals.
    /// </summary>
    private List<LocalGameSave> _localSaveGames = new List<LocalGameSave>();

    /// <summary>
    /// Start-up sequence. Versioning must be initialized before saves are loaded, because
    /// TryMigrateSave looks up migration steps in the table that Initialize fills.
    /// </summary>
    public void Initialize()
    {
        m_GameSaveVersioning.Initialize();

        // Keyed by save name. The dictionary keeps the loaded objects, while the ref passed to
        // TryMigrateSave only changes the local variable.
        Dictionary<string, LocalGameSave> localSaveGames = SaveManager.Instance.LoadAll<LocalGameSave>();
        List<string> localSaveNamesToRemove = new List<string>();
        foreach (string localSaveName in localSaveGames.Keys)
        {
            LocalGameSave saveGame = localSaveGames[localSaveName];
            // Don't catch the result of saves that couldn't be migrated because it doesn't really matter since that save will be removed after
            bool saveHasBeenMigratedToAsmodee = m_GameSaveVersioning.TryMigrateSave(ref saveGame);

            // A null result means some step was impossible or threw. The save's name is collected
            // here and its file deleted after the loop, so the dictionary is not changed while it
            // is being enumerated.
            if (saveGame == null)
            {
                localSaveNamesToRemove.Add(localSaveName);
            }
            // If the game could successfully be migrated and it needed some migrations we really have to save it because it will affect reference saves used for tests for example.
            else
            {
                // Save the migration in the file so the next load can do without parsing this save
                if (saveHasBeenMigratedToAsmodee)
                {
                    // The migrated save is written back (with its game state), so the next load starts
                    // from the current version and skips the migration steps.
                    saveGame.Save();
                }
                // Only saves that loaded and migrated successfully are kept in memory.
                _localSaveGames.Add(saveGame);
            }
        }
        // SaveFileName is read from the dictionary's original object, because the migrated
        // reference became null for these saves.
        for (int index = 0; index < localSaveNamesToRemove.Count; index++)
        {
            string saveName = localSaveGames[localSaveNamesToRemove[index]].SaveFileName;
            Debug.LogWarning("Warning :: Migration of the save did not work :: " + saveName + " :: This save will be deleted");
            SaveManager.Instance.Delete<LocalGameSave>(saveName);
            localSaveGames.Remove(localSaveNamesToRemove[index]);
        }

        // Runs after disk saves are loaded, so games moved out of the configuration are appended
        // to the same list.
        Migrate(MonoSingleton<ApplicationManager>.Instance.Configuration);
    }

    public List<LocalGameSave> GetLocalGames()
    {
        return _localSaveGames;
    }

    /// <summary>
    /// Builds "Local_" + four-digit counter + "_" + creation date formatted as year-month-day. The
    /// post-increment returns the old counter and then raises it, so counter 7 gives
    /// "Local_0007_..." and leaves 8. The new counter is persisted only when the configuration is
    /// saved.
    /// </summary>
    private string GetLocalSaveName(LocalGameSave aSaveGame)
    {
        int localGamesCount = MonoSingleton<ApplicationManager>.Instance.Configuration.LocalGamesCount++;
        return "Local_" + localGamesCount.ToString("0000") + aSaveGame.DateCreated.ToString("_yyyy-MM-dd");

    }
    /// <summary>
    /// Uses the same format without incrementing, so it returns the name that the next
    /// GetLocalSaveName call would produce for the same date.
    /// </summary>
    public string GetCurrentLocalSaveName(LocalGameSave aSaveGame)
    {
        int localGamesCount = MonoSingleton<ApplicationManager>.Instance.Configuration.LocalGamesCount;
        return "Local_" + localGamesCount.ToString("0000") + aSaveGame.DateCreated.ToString("_yyyy-MM-dd");

    }

    //----------------------------------------------//
    // To createLocalGame
    //----------------------------------------------//
    public LocalGameSave CreateLocalGame(TM_GameInfo aGameInfo)
    {
        // The save is added to the list, named, then written. The name must be set before Save,
        // because SaveManager writes under SaveFileName.
        var saveGame = new LocalGameSave(aGameInfo);
        _localSaveGames.Add(saveGame);
        saveGame.SaveFileName = GetLocalSaveName(saveGame);
        saveGame.Save();

        // Persists the configuration so the incremented LocalGamesCount survives, and later saves
        // get new names.
        SaveManager.Instance.Save(MonoSingleton<ApplicationManager>.Instance.Configuration);

        aGameInfo.LocalGameSave = saveGame;

        return saveGame;
    }

    public LocalGameSave GetLocalGame(TM_GameInfo aGameInfo)
    {
        // Despite its name, this does the same as CreateLocalGame: it builds, registers, names and
        // writes a new save every time it is called.
        var saveGame = new LocalGameSave(aGameInfo);
        _localSaveGames.Add(saveGame);
        saveGame.SaveFileName = GetLocalSaveName(saveGame);
        saveGame.Save();

        SaveManager.Instance.Save(MonoSingleton<ApplicationManager>.Instance.Configuration);

        aGameInfo.LocalGameSave = saveGame;

        return saveGame;
    }

    //----------------------------------------------//
    // To remove a local Game
    //----------------------------------------------//
    public bool RemoveLocalGame(LocalGameSave aSaveGame)
    {
        // Returns false and changes nothing when there is no save or it was never given a file
        // name.
        if (aSaveGame == null || string.IsNullOrEmpty(aSaveGame.SaveFileName))
        {
            return false;
        }

        _localSaveGames.Remove(aSaveGame);
        SaveManager.Instance.Delete<LocalGameSave>(aSaveGame.SaveFileName);

        return true;
    }

    //----------------------------------------------//
    // To save a local game
    //----------------------------------------------//
    public bool SaveCurrentGame()
    {
        // Returns false when no game is running.
        if (!MonoSingleton<GameManager>.IsInstantiated || MonoSingleton<GameManager>.Instance.Game == null)
        {
            return false;
        }
        var aGameInfo = MonoSingleton<GameManager>.Instance.Game.GameInfo;
        // Tutorial games are never written. A game without a LocalGameSave is not saved either,
        // and both cases return false.
        if (aGameInfo != null && aGameInfo.LocalGameSave != null && !aGameInfo.LocalGameSave.IsTutorial)
        {
            aGameInfo.LocalGameSave.Save();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Moves saves kept inside the configuration into their own files. Each one is unpacked,
    /// renamed with a new counter value and written. The configuration list is then cleared and the
    /// configuration saved, which also stores the raised counter. These saves do not go through
    /// TryMigrateSave.
    /// </summary>
    private void Migrate(BaseConfiguration Configuration)
    {
        if (Configuration.LocalGames != null && Configuration.LocalGames.Count != 0)
        {
            // DeserializePostProcess runs before Save so GameStateBase and StateSummary exist when
            // Save packs them into bytes.
            foreach (var saveGame in Configuration.LocalGames)
            {
                _localSaveGames.Add(saveGame);
                saveGame.DeserializePostProcess();
                saveGame.SaveFileName = GetLocalSaveName(saveGame);
                saveGame.Save();
            }

            Debug.LogWarning("Migrated " + Configuration.LocalGames.Count + " local games");
            Configuration.LocalGames.Clear();
            SaveManager.Instance.Save(Configuration);
        }
    }
}

/// <summary>
/// Chain of one-step migrations keyed by the version each step produces. The current version is set
/// in the inspector.
/// </summary>
[Serializable]
public class SaveVersioning
{
    /// <summary>
    /// Dictionary Key: Source Version; Value: Migration class to use
    /// </summary>
    private Dictionary<int, MigrateSaveTo_Abstract> m_MigrationClasses = new Dictionary<int, MigrateSaveTo_Abstract>();

    /// <summary>
    /// Target version for all saves. Loaded saves are stepped up to it, and new saves are stamped
    /// with it.
    /// </summary>
    [SerializeField]
    [Tooltip("Current version of the game save system.")]
    private int m_CurrentSaveVersion;
    public int CurrentSaveVersion => m_CurrentSaveVersion;

    public void Initialize()
    {
        // Initialize save migration list
        MigrateSaveImpossible migrateImpossible = new MigrateSaveImpossible();
        // Steps targeting 2, 6, 7 and 11 are impossible: any save that has to pass through one of
        // them is dropped. For example, with a current version of 9, a save at version 5 runs
        // MigrateSaveTo_6 and becomes null.
        m_MigrationClasses.Add(1, new MigrateSaveTo_1());
        m_MigrationClasses.Add(2, migrateImpossible);
        m_MigrationClasses.Add(3, new MigrateSaveTo_3());
        m_MigrationClasses.Add(4, new MigrateSaveTo_4());
        m_MigrationClasses.Add(5, new MigrateSaveTo_5());
        m_MigrationClasses.Add(6, migrateImpossible);
        m_MigrationClasses.Add(7, migrateImpossible);
        m_MigrationClasses.Add(8, new MigrateSaveTo_8());
        m_MigrationClasses.Add(9, new MigrateSaveTo_9());
        m_MigrationClasses.Add(10, new MigrateSaveTo_10());
        m_MigrationClasses.Add(11, migrateImpossible);
    }

    /// <summary>
    /// Runs each step from the save's version up to the current one in order, for example 3 → 4 → 5
    /// using the steps keyed 4 and 5. Returns true when at least one step ran, even if the save
    /// ended as null. Returns false for null input or a save already at or above the current
    /// version.
    /// </summary>
    public bool TryMigrateSave(ref LocalGameSave aSaveGame)
    {
        if (aSaveGame == null)
        {
            return false;
        }

        bool saveHasBeenMigrated = false;
        // The loop bound is fixed from the starting version. Steps advance the counter themselves
        // rather than reading back the save's SaveVersion.
        for (int fromSaveVersion = aSaveGame.SaveVersion; fromSaveVersion < CurrentSaveVersion; fromSaveVersion++)
        {
            string logText = String.Format("There is no migration class to migrate a save from {0} to {1}!", fromSaveVersion, fromSaveVersion + 1);
            saveHasBeenMigrated = true;
            try
            {
                // A target version missing from the table throws KeyNotFoundException, which is
                // handled like a failed migration.
                m_MigrationClasses[fromSaveVersion + 1].TryMigrateSave(ref aSaveGame);
            }
            catch (Exception e)
            {
                Debug.LogError(e);

                // no version match, so no migration possible, this is problematic -> remove save
                aSaveGame = null;
            }

            // Some savegames can't be migrated properly and are thus not readable
            if (aSaveGame == null)
            {
                // Stops at the first failure; later steps are not run on a null save.
                return saveHasBeenMigrated;
            }
        }

        return saveHasBeenMigrated;
    }

    /// <summary>
    /// Only an exact match with the current version is accepted; older and newer versions are both
    /// refused.
    /// </summary>
    public bool IsAllowedToPlayGameWithVersion(int version)
    {
        return CurrentSaveVersion == version;
    }

}

/// <summary> Used in the list initialization to say a migration is not possible </summary>
public class MigrateSaveImpossible : MigrateSaveTo_Abstract
{
    /// <summary>
    /// Marks the save as unreadable. The caller then stops migrating, and Initialize deletes the
    /// file.
    /// </summary>
    public override void TryMigrateSave(ref LocalGameSave aSaveGame)
    {
        aSaveGame = null;
    }
}

/// <summary>
/// Only raises the version number; the save's data needs no change to reach version 1.
/// </summary>
public class MigrateSaveTo_1 : MigrateSaveTo_Abstract
{
    public override void TryMigrateSave(ref LocalGameSave aSaveGame)
    {
        aSaveGame.SaveVersion = 1;
    }
}

/// <summary>
/// Only raises the version number to 10; no data is changed.
/// </summary>
public class MigrateSaveTo_10 : MigrateSaveTo_Abstract
{
    public override void TryMigrateSave(ref LocalGameSave aSaveGame)
    {
        aSaveGame.SaveVersion = 10;
    }
}

public class MigrateSaveTo_3 : MigrateSaveTo_Abstract
{
    public override void TryMigrateSave(ref LocalGameSave aSaveGame)
    {
        // For every event, sets ProxyPlayerLocalID to the event's own PlayerLocalID. PlayerChange
        // events at the top level are left untouched. Action events are handled recursively, so
        // events nested inside them are updated too.
        aSaveGame.SaveVersion = 3;
        List<IEvent> events = aSaveGame.GameStateBase.Events;
        for (int index = 0; index < events.Count ; ++index)
        {
            IEvent evt = events[index];
            GameActionEvent recursiveProxy = evt as GameActionEvent;
            if (recursiveProxy != null)
            {
                SetOwnPlayerAsProxyRecursive(recursiveProxy);
            }
            else if (! (evt is PlayerChange))
            {
                SetOwnPlayerAsProxy(evt);
            }
        }
    }

    private void SetOwnPlayerAsProxy(IEvent aEvent)
    {
        aEvent.ProxyPlayerLocalID = aEvent.PlayerLocalID;
    }

    /// <summary>
    /// Depth-first: triggered passive effects are processed before sub-actions, and the event
    /// itself last. Nested action events are updated whatever their type, because the PlayerChange
    /// check applies only at the top level.
    /// </summary>
    private void SetOwnPlayerAsProxyRecursive(GameActionEvent aEvent)
    {
        for (int index = 0; index < aEvent.PassiveEffectsTriggered.Count; index++)
        {
            GameActionEvent nested = aEvent.PassiveEffectsTriggered[index];
            SetOwnPlayerAsProxyRecursive(nested);
        }
        for (int index = 0; index < aEvent.SubActionEvents.Count; index++)
        {
            GameActionEvent nested = aEvent.SubActionEvents[index];
            SetOwnPlayerAsProxyRecursive(nested);
        }
        SetOwnPlayerAsProxy(aEvent);
    }
}
