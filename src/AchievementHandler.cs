/*
 * Computes how far a player has progressed toward milestones and awards, reading tiles, tags,
 * resources, cards and terraforming rating from the game held by the GameManager singleton.
 * HasRequirement and GetProgressValue dispatch on EActionType and pass the event value on as a
 * milestone or award type. A milestone counts as met once its progress reaches the requirement
 * stored in the milestones data, while awards always count as met. Both progress methods take the
 * first enum value that overlaps the requested type and return a count for it, with -1 for unknown
 * action types or unmatched values.
 */
using LorvaTor;
using System.Linq;
using System.Reflection;
using System;

public static class AchievementHandler
{
    /// <summary>
    /// aEventType is cast to the milestone enum only on the Milestone path; the Award path does not
    /// read it.
    /// </summary>
    public static bool HasRequirement(EActionType aType, int aEventType, int aPlayerId)
    {
        switch(aType)
        {
            case EActionType.Milestone:
                return HasMilestoneRequirement((EMilestoneType)aEventType, aPlayerId);
            case EActionType.Award:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Returns -1 for action types other than Milestone and Award, the same value the progress
    /// methods use when no case matches.
    /// </summary>
    public static int GetProgressValue(EActionType aType, int aEventType, int aPlayerLocalId)
    {
        switch(aType)
        {
            case EActionType.Milestone:
                return GetPlayerMilestoneProgressValue((EMilestoneType)aEventType, aPlayerLocalId);
            case EActionType.Award:
                return GetPlayerAwardProgressValue((EAwardType)aEventType, aPlayerLocalId);
            default:
                return -1;
        }
    }

    /// <summary>
    /// Met when progress is at least the requirement, so an equal count is enough; a progress of -1
    /// never meets a non-negative requirement.
    /// </summary>
    static bool HasMilestoneRequirement(EMilestoneType aType, int aPlayerId)
    {
        TM_MilestonesData __MilestoneData = MonoSingleton<GameManager>.Instance.Game.GameData.MilestonesData;
        return GetPlayerMilestoneProgressValue(aType, aPlayerId) >= __MilestoneData.GetRequirementValue(aType);
    }

    /// <summary>
    /// Reads the player's board data and the shared board once, then walks the milestone enum in
    /// Enum.GetValues order. The switch sees aType masked with each value. The method returns on
    /// the first nonzero mask, so only one milestone is evaluated, and a mask matching no case
    /// returns -1 without trying later values.
    /// </summary>
    public static int GetPlayerMilestoneProgressValue(EMilestoneType aType, int aPlayerLocalId)
    {
        TM_Game __Game = MonoSingleton<GameManager>.Instance.Game;
        TM_PlayerBoardData __PlayerData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerLocalId);
        TM_GameBoardData __BoardData = MonoSingleton<GameManager>.Instance.Game.GameData.BoardData;

        foreach (EMilestoneType __MilestoneType in Enum.GetValues(typeof(EMilestoneType)))
        {
            EMilestoneType __CurrentType = aType & __MilestoneType;
            if (__CurrentType != 0)
            {
                switch (__CurrentType)
                {
                    case EMilestoneType.Terraformer:
                        return __PlayerData.TerraformingRating;
                    case EMilestoneType.Mayor:
                        return __BoardData.GetPlacedTiles(GridTileTypeHelper.CityTileTypes, aPlayerLocalId).Count;
                    case EMilestoneType.Gardener:
                        return __BoardData.GetPlacedTiles(EGridTileType.Greenery, aPlayerLocalId).Count;
                    case EMilestoneType.Builder:
                        return __PlayerData.TagBank.GetTagQuantity(ETagType.Building, true);
                    case EMilestoneType.Planner:
                        return __PlayerData.HandCards.Count;
                    case EMilestoneType.Diversifier:
                        return __PlayerData.TagBank.GetDifferentTagsAmoutWithQuantity(1, ETagType.Event);
                    case EMilestoneType.Tactician:
                        return __PlayerData.GetPlayedCardWithRequirementsAmount();
                    case EMilestoneType.PolarExplorer:
                        int __TileTotal = 0;
                        var __Tiles = __BoardData.GetPlacedTiles(aPlayerLocalId);
                        foreach (var __Tile in __Tiles)
                        {
                            // Check the z in case polar area is extended. Order is like this because there could easily be more tiles beyond ID 61 than ID 1
                            if (__Tile.Infos.TilePosition.z >= 3f && __Tile.Infos.TileID <= 61 && __Tile.Infos.TileID >= 1)
                            {
                                ++__TileTotal;
                            }
                        }
                        return __TileTotal;
                    case EMilestoneType.Energizer:
                        return __PlayerData.ResourceBank[EResourceType.Energy].ProductionQuantity;
                    case EMilestoneType.RimSettler:
                        return __PlayerData.TagBank.GetTagQuantity(ETagType.Jovian, true);
                    case EMilestoneType.Generalist:
                        // Finds the resource types whose enum members carry
                        // TM_ProductionResourceAttribute, then counts those whose production is at
                        // least 1 in the Corporate Era variant and at least 2 otherwise. Example:
                        // outside that variant, productions of 2, 3 and 1 on three such resources
                        // count 2.
                        TM_PlayerResourceDataBank __ResourceBank = __PlayerData.ResourceBank;
                        FieldInfo[] __ResouceTypes = typeof(EResourceType).GetFields();
                        int __ValidResources = 0;
                        foreach (EResourceType __ResourceType in __ResouceTypes.Where(field => field.GetCustomAttributes(typeof(TM_ProductionResourceAttribute), false).Any()).
                                                                                Select(field => (EResourceType)field.GetRawConstantValue()).ToArray())
                        {
                            if ((__ResourceBank[__ResourceType].ProductionQuantity) >=
                                (__Game.GameInfo.GameVariantInfo.VariantType == EGameVariant.CorporateEra ? 1: 2))
                                {
                                    __ValidResources++;
                                }
                        }
                        return __ValidResources;
                    case EMilestoneType.Specialist:
                        return __PlayerData.ResourceBank.GetHighestProductionValue();
                    case EMilestoneType.Ecologist:
                        // Wild tags are added to the plant, microbe and animal tags, so each wild
                        // tag counts once toward the total.
                        return __PlayerData.TagBank.GetTagQuantity(ETagType.Plant) +
                                __PlayerData.TagBank.GetTagQuantity(ETagType.Microbe) +
                                __PlayerData.TagBank.GetTagQuantity(ETagType.Animal) +
                                __PlayerData.TagBank.GetTagQuantity(ETagType.Wild);
                    case EMilestoneType.Tycoon:
                        // Counts used cards that are green or blue; Legend below counts red ones.
                        return MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardsByColor(__PlayerData.UsedCards, new System.Collections.Generic.List<ECardColor>() { ECardColor.Green, ECardColor.Blue }).Count;
                    case EMilestoneType.Legend:
                        return MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardsByColor(__PlayerData.UsedCards, ECardColor.Red).Count;
                    default:
                        return -1;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Uses the same masked walk as the milestone method, over EAwardType: the first overlapping
    /// value decides, and an unmatched mask returns -1.
    /// </summary>
    public static int GetPlayerAwardProgressValue(EAwardType aType, int aPlayerLocalId)
    {
        TM_PlayerBoardData __PlayerData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerLocalId);
        TM_PlayerResourceDataBank __ResourceBank = __PlayerData.ResourceBank;
        TM_GameBoardData __BoardData = MonoSingleton<GameManager>.Instance.Game.GameData.BoardData;

        foreach (EAwardType __AwardType in Enum.GetValues(typeof(EAwardType)))
        {
            EAwardType __CurrentType = aType & __AwardType;
            if (__CurrentType != 0)
            {
                switch (__CurrentType)
                {
                    case EAwardType.Landlord:
                        return __BoardData.GetPlacedTiles(aPlayerLocalId).Count;
                    case EAwardType.Banker:
                        return __ResourceBank.MegaCredits.ProductionQuantity;
                    case EAwardType.Scientist:
                        return __PlayerData.TagBank.GetTagQuantity(ETagType.Science);
                    case EAwardType.Thermalist:
                        return __ResourceBank.Heat.Quantity;
                    case EAwardType.Miner:
                        return __ResourceBank.Steel.Quantity + __ResourceBank.Titanium.Quantity;
                    case EAwardType.Cultivator:
                        return __BoardData.GetPlacedTiles(EGridTileType.Greenery, aPlayerLocalId).Count;
                    case EAwardType.Magnate:
                        return MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardsByColor(__PlayerData.UsedCards, ECardColor.Green).Count;
                    case EAwardType.SpaceBaron:
                        return __PlayerData.TagBank.GetTagQuantity(ETagType.Space);
                    case EAwardType.Excentric:
                        int __ResourcesOnCards = 0;
                        // Adds Item2 of every entry in ResourcesOnCards, pooling resources on all
                        // cards into one count.
                        foreach(var __ResourceOnCard in __PlayerData.ResourcesOnCards)
                        {
                            __ResourcesOnCards += __ResourceOnCard.Value.Item2;
                        }
                        return __ResourcesOnCards;
                    case EAwardType.Contractor:
                        return __PlayerData.TagBank.GetTagQuantity(ETagType.Building);
                    case EAwardType.Celebrity:
                        // Counts used cards with no color, a green color or a blue color that cost 20 or more.
                        return MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardsByCondition(__PlayerData.UsedCards, x => (x.Color == ECardColor.None || x.Color == ECardColor.Green || x.Color == ECardColor.Blue) && x.Cost >= 20).Count;
                    case EAwardType.Industrialist:
                        return __ResourceBank.Steel.Quantity + __ResourceBank.Energy.Quantity;
                    case EAwardType.DesertSettler:
                        int __TileTotal = 0;
                        var __Tiles = __BoardData.GetPlacedTiles(aPlayerLocalId);
                        foreach (var __Tile in __Tiles)
                        {
                            // Unlike PolarExplorer, which needs a z of 3 or more, any positive z
                            // in the same ID range counts.
                            if (__Tile.Infos.TilePosition.z > 0f && __Tile.Infos.TileID <= 61 && __Tile.Infos.TileID >= 1)
                            {
                                ++__TileTotal;
                            }
                        }
                        return __TileTotal;
                    case EAwardType.EstateDealer:
                        // Collects the IDs of the player's tiles within range 1 of any taken ocean
                        // slot, with every tile type allowed. aIncludeMiddleTile also counts the
                        // ocean tile itself.
                        System.Collections.Generic.List<int> __TileIds = new System.Collections.Generic.List<int>();
                        var completeTileList = ((EGridTileType[])Enum.GetValues(typeof(EGridTileType))).ToList();

                        foreach (TM_GridSlotTileData __TileData in __BoardData.GetTakenOceanSlots())
                        {

                            foreach (TM_GridSlotTileData __SurroundingTileData in __BoardData.GetOwnedTilesInRange(__TileData.Infos.TileID, completeTileList, aPlayerLocalId, 1, aIncludeMiddleTile: true))
                            {
                                // AddUnique keeps each tile once, so a tile touching two oceans
                                // adds 1, not 2.
                                __TileIds.AddUnique(__SurroundingTileData.Infos.TileID);
                            }
                        }
                        return __TileIds.Count;
                    case EAwardType.Benefactor:
                        return __PlayerData.TerraformingRating;
                    default:
                        return -1;
                }
            }
        }
        return -1;
    }
}
