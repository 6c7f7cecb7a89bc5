/*
 * Editor-created asset describing a custom starting state: seed, board, global parameter levels,
 * per-player resources, production, corporation, AI level, cards, tags and tiles, plus tiles
 * placed on the board or kept from AI use. FormerlySerializedAs lets values saved under the older
 * field names load into the renamed fields. Range and Min limit only what the Inspector accepts;
 * the fields stay plain ints. TM_CustomPlayer turns its resource and production fields into
 * dictionaries keyed by resource type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

[CreateAssetMenu(menuName = "Custom/Custom setup data")]
public class TM_CustomSetupData : ScriptableObject
{
    [Header("Game Parameters")]
    public int GameSeed;
    public EBoardType BoardType;

    [Header("Global Parameters")]
    [Range(0, 14)]
    [FormerlySerializedAs("Oxygen")]
    public int OxygenLevel;

    [Range(0, 9)]
    [FormerlySerializedAs("Ocean")]
    public int OceanLevel;

    /// <summary>
    /// A new asset starts with two players, green and grey.
    /// </summary>
    [Header("Players Specifics")]
    public List<TM_CustomPlayer> CustomPlayers = new List<TM_CustomPlayer>() {
        new TM_CustomPlayer() { Color = EPlayerColor.Green},
        new TM_CustomPlayer() { Color = EPlayerColor.Grey},
    };
    /// <summary>
    /// Defaults to -30, the bottom of its Inspector range.
    /// </summary>
    [Range(-30, 8)]
    [FormerlySerializedAs("Temperature")]
    public int TemperatureLevel = -30;
    /// <summary>
    /// Starts at 1, which is also the Inspector minimum.
    /// </summary>
    [Min(1)]
    [FormerlySerializedAs("Generation")]
    public int GenerationLevel = 1;

    [Header("Tiles Specifics")]
    public List<TM_CustomTile> PlacedTiles = new List<TM_CustomTile>();

    [Tooltip("Tile unavailable for the AI to use")]
    public List<TM_CustomTile> UnavailableTiles = new List<TM_CustomTile>();
} // TM_CustomSetupData

[System.Serializable]
public class TM_CustomPlayer
{
    [Header("Color")]
    public EPlayerColor Color;

    [Header("Victory Points")]
    [Min(0)]
    public int VictoryPoints;

    [Header("Resources")]
    [Min(0)]
    public int NumMegaCredits;
    [Min(0)]
    public int NumSteel;
    [Min(0)]
    public int NumTitanium;
    [Min(0)]
    public int NumPlants;
    [Min(0)]
    public int NumEnergy;
    [Min(0)]
    public int NumHeat;

    [Header("Production")]
    [Min(-5)]
    public int NumMegaCreditProduction;
    [Min(0)]
    public int NumSteelProduction;
    [Min(0)]
    public int NumTitaniumProduction;
    [Min(0)]
    public int NumPlantProduction;
    [Min(0)]
    public int NumEnergyProduction;
    [Min(0)]
    public int NumHeatProduction;

    [Header("Corporation")]
    public ECorporationType Corporation;

    [Header("AI")]
    public EAILevel AILevel = EAILevel.None;

    [Header("Terraforming Rating")]
    [Min(20)]
    public int TerraformingRating = 20;

    [Header("Cards")]
    public bool SkipCardsSelection;
    public List<int> CardIDs = new List<int>();
    [Header("Already Played Cards")]
    public List<int> PlayedCardIDs = new List<int>();

    [Header("Prelude")]
    [Tooltip("This shouldn't have more than 2 entries to avoid errors on game initialization.")]
    public List<int> PreludePhaseCardsPlayedIDs = new List<int>();

    [Header("Tags")]
    public List<TM_CustomTagQuantity> TagQuantities = new List<TM_CustomTagQuantity>();

    [Header("Tiles")]
    public List<TM_CustomTile> OwnedTiles = new List<TM_CustomTile>();

    /// <summary>
    /// Builds a new dictionary on each call from the six counts, so later field edits do not change
    /// a dictionary already returned.
    /// </summary>
    public Dictionary<EResourceType, int> GetResourceDictionary()
    {
        return new Dictionary<EResourceType, int>()
        {
            { EResourceType.MegaCredit,  NumMegaCredits},
            { EResourceType.Steel,       NumSteel},
            { EResourceType.Titanium,    NumTitanium},
            { EResourceType.Plant,       NumPlants},
            { EResourceType.Energy,      NumEnergy},
            { EResourceType.Heat,        NumHeat},
        };
    }

    /// <summary>
    /// Same six keys as GetResourceDictionary but filled with production values, so the two maps
    /// can be read side by side.
    /// </summary>
    public Dictionary<EResourceType, int> GetProductionResourceDictionary()
    {
        return new Dictionary<EResourceType, int>()
        {
            { EResourceType.MegaCredit,  NumMegaCreditProduction},
            { EResourceType.Steel,       NumSteelProduction},
            { EResourceType.Titanium,    NumTitaniumProduction},
            { EResourceType.Plant,       NumPlantProduction},
            { EResourceType.Energy,      NumEnergyProduction},
            { EResourceType.Heat,        NumHeatProduction},
        };
    }
} // TM_CustomPlayer

/// <summary>
/// Pairs a tag type with a count for a player's starting tags.
/// </summary>
[System.Serializable]
public class TM_CustomTagQuantity
{
    public ETagType TagType;
    public int Quantity;
} // TM_CustomTagQuantity

/// <summary>
/// Identifies a tile by ID together with its grid tile type.
/// </summary>
[System.Serializable]
public class TM_CustomTile
{
    public int TileID;
    public EGridTileType GridTileType;
} // TM_CustomTile
