/*
 * Holds the numeric weights an AI player uses to score options, grouped into victory points,
 * resources, cards, achievements, discounts, tile bonuses and tag bonuses. It exposes lookups and
 * in-place increments keyed by game enums. Each lookup maps an enum value to a field through a
 * switch; for a value with no case it logs an error and yields 0. The increment methods add to the
 * fields that the matching lookups read, so a change shows up in later lookups. Some lookups read
 * the live game through the GameManager singleton: GenLeftMultiplier picks a weight from global
 * parameter progress and caches it per event index, and the standard project and global parameter
 * lookups return 0 once the matching parameter is at its maximum. Copies are made field by field
 * through reflection over the public float fields.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using Eppy;
using UnityEngine;
using LorvaTor;

/// <summary>
/// Serializable so Unity can store an instance inside another serialized object, such as the asset
/// in AIValuesDataSet; each public float below is a tunable weight, grouped in the Inspector by the
/// Header attributes.
/// </summary>
[Serializable]
public class AIPlayerDynamicValues : BaseData
{
    /// <summary>
    /// Cache for GenLeftMultiplier: Item1 is the event index the multiplier was last computed for,
    /// and Item2 is that multiplier. Starting at -1 forces a computation on the first read for any
    /// event index of 0 or more. The field is private and not a float, so the copy constructor does
    /// not carry it over, and a copy starts with a fresh cache.
    /// </summary>
    private TupleLH<int, float> m_GenLeft = new TupleLH<int, float>(-1, 0);

    [Header("Victory Points")]
    public float VictoryPointValue = 7;
    public float GreeneryValue = 19;
    public float CityValue = 17;
    public float OceanValue = 7.5f;
    public float NonNegativeVictoryPointsIcon = 0.0f;
    public float NonNegativeVictoryPointIconGainInMC = 0.0f;
    public float AsteroidValue = 5;
    public float BufferGasValue = 16f;
    public float PowerPlantDecrementValue = 3;

    [Header("Resources")]
    public float MegaCreditResourceValue = 1f;
    public float MegaCreditProdResourceValue = 4.5f;
    public float SteelResourceValue = 1.5f;
    public float SteelProdResourceValue = 7;
    public float TitaniumResourceValue = 2;
    public float TitaniumProdResourceValue = 10;
    public float PlantResourceValue = 2.2f;
    public float PlantProdResourceValue = 12.3f;
    public float EnergyResourceValue = 1.5f;
    public float EnergyProdResourceValue = 7;
    public float HeatResourceValue = 1.2f;
    public float HeatProdResourceValue = 6;
    public float MicrobeResourceValue = 2f;
    public float AnimalResourceValue = 3;
    public float FighterResourceValue = 7f;
    public float ScienceResourceValue = 14;

    [Header("Stealing Resources")]
    public float StealingResourceProductionValue = 1f;
    public float StealingResourceValue = 1f;

    [Header("Cards")]
    public float FreeCardValue = 2;
    public float CardDrawn = 5f;
    [Header("Research Phase")]
    public float CardMinimumValue = 0.0f;

    [Header("Achievements")]
    public float AwardsPurchasedUrgency = 5.0f;
    public float AwardMinimumGlobalParametersRequirement = 24.0f;
    public float MilestonesPurchasedUrgency = 7.0f;
    public float MilestoneCompetition = 5.0f;

    [Header("Generation left")]
    public float GenEarlyMultiplier = 1.5f;
    public float GenMiddleMultiplier = 1f;
    public float GenLateMultiplier = 0.5f;
    public float GenEarlyPercentage = 0.28f;
    public float GenMiddlePercentage = .6427f;

    [Header("Conversions")]
    public float HeatConvertionBaseValue = 12;
    public float PlantConvertionBaseValue = 19;

    [Header("Passive Discount Values")]
    public float DiscountAllCards = 6;
    public float DiscountSpaceTag = 3;
    public float DiscountEarthTag = 1.4f;
    public float DiscountSpaceEventTag = 1.1f;
    public float DiscountScienceTag = 2.2f;
    public float DiscountMicrobeTag = 1f;
    public float DiscountAnimalTag = 0.6f;
    public float DiscountPlantTag = 1.4f;
    public float DiscountEventTag = 2.6f;
    public float DiscountBuildingTag = 4.5f;
    public float DiscountGlobalParameter = 1;
    public float DiscountStandardProject = 1;

    [Header("Conditional Discount Values")]
    public float ConditionalDiscountAllCards = 1;
    public float ConditionalDiscountRequirements = 1;

    [Header("Action Bonuses")]
    public float BonusOnStandardProject = 1;
    public float AdditionalActionValue = 1f;

    [Header("End Turn")]
    public float EndTurnBaseValue = 0.5f;
    public float EndTurnEconomyThreshold = 25f;

    [Header("Standard Project")]
    public float StandardProjectDiscount = 0f;
    public float SellPatentCardValue = 0f;
    public float PowerPlantValue = 0f;

    [Header("Global Parameters")]
    public float IncreaseTemperatureBonus = 0;
    public float IncreaseOxygenBonus = 0;
    public float IncreaseOceanLevelBonus = 0;

    [Header("Tile Bonuses")]
    public float OceanTileBonus = 0;
    public float CityTileBonus = 0;
    public float GreeneryTileBonus = 0;
    public float CapitalTileBonus = 0;
    public float NaturalPreserveTileBonus = 0;
    public float MiningAreaTileBonus = 0;
    public float CommercialDistrictTileBonus = 0;
    public float NuclearZoneTileBonus = 0;
    public float IndustrialCenterTileBonus = 0;
    public float EcologicalZoneTileBonus = 0;
    public float LavaFlowsTileBonus = 0;
    public float MoholeAreaTileBonus = 0;
    public float RestrictedAreaTileBonus = 0;

    [Header("Tag Values")]
    public float BuildingTagBonus = 0;
    public float SpaceTagBonus = 0;
    public float PowerTagBonus = 0;
    public float ScienceTagBonus = 0;
    public float JovianTagBonus = 0;
    public float EarthTagBonus = 0;
    public float PlantTagBonus = 0;
    public float MicrobeTagBonus = 0;
    public float AnimalTagBonus = 0;
    public float CityTagBonus = 0;
    public float EventTagBonus = 0;
    public float WildTagBonus = 0;

    /// <summary>
    /// Reflection result for the public float fields, filled lazily by GetFields and shared by
    /// every instance of the class.
    /// </summary>
    private static List<FieldInfo> s_cachedFields;

    //This is a multiplier based on the progression of the game.
    //It returns a higher value if we are in the early-middle phase of the game and a lower value if we are at advanced or late phase of the game
    //Multiplied generations left determines the balance between generation production and TR based on the state of the game.
    public float GenLeftMultiplier
    {
        // Recomputes only when the current event index is greater than the cached one, so repeated
        // reads within the same event cost one comparison and all see the same value, even if
        // progress changes in the meantime.
        get
        {
            if (m_GenLeft.Item1 < MonoSingleton<GameManager>.Instance.Game.GameInfo.GameState.CurrentEventIndex)
            {
                float __Progress = MonoSingleton<GameManager>.Instance.Game.GameData.GetGlobalParameterCompletionPercentage();
                // The thresholds are inclusive upper bounds tested in order. With the defaults, a
                // progress of 0.28 picks 1.5, 0.5 picks 1, and 0.7 picks 0.5.
                if (__Progress <= GenEarlyPercentage)
                {
                    m_GenLeft.Item2 = GenEarlyMultiplier;
                }
                else if (__Progress <= GenMiddlePercentage)
                {
                    m_GenLeft.Item2 = GenMiddleMultiplier;
                }
                else
                {
                    m_GenLeft.Item2 = GenLateMultiplier;
                }

                // Recording the index marks the cache as fresh for the rest of this event.
                m_GenLeft.Item1 = MonoSingleton<GameManager>.Instance.Game.GameInfo.GameState.CurrentEventIndex;
            }

            return m_GenLeft.Item2;
        }
    }

    /// <summary>
    /// Adds the victory point value to the megacredit production value scaled by GenLeftMultiplier,
    /// so the result shrinks as the game advances. With the defaults it is 7 + 4.5 × 1.5 = 13.75
    /// early and 7 + 4.5 × 0.5 = 9.25 late.
    /// </summary>
    public float TerraformingRatingValue => VictoryPointValue + MegaCreditProdResourceValue * GenLeftMultiplier;

    /// <summary>
    /// Returns a new instance built by the reflection copy constructor, never this object itself.
    /// </summary>
    protected override BaseData Copy()
    {
        return CreateCopy(this);
    }

    static AIPlayerDynamicValues CreateCopy(AIPlayerDynamicValues aElementToCopy)
    {
        return new AIPlayerDynamicValues(aElementToCopy);
    }

    /// <summary>
    /// Leaves every field at its initializer value; AIValuesDataSet creates its default instance
    /// through this constructor.
    /// </summary>
    public AIPlayerDynamicValues()
    {
    }

    /// <summary>
    /// Copies each public float field from aDataSetToCopy through the cached FieldInfo list, so a
    /// new public float field is picked up without touching this constructor. Fields of other
    /// types, such as the GenLeftMultiplier cache, keep their initializer values. A null source
    /// makes the reflection read throw.
    /// </summary>
    public AIPlayerDynamicValues(AIPlayerDynamicValues aDataSetToCopy)
    {
        List<FieldInfo> __Fields = GetFields();
        for (int i = 0; i < __Fields.Count; i++)
        {
            __Fields[i].SetValue(this, __Fields[i].GetValue(aDataSetToCopy));
        }
    }

    /// <summary>
    /// Ocean and Flooding share OceanTileBonus, and Normal is fixed at 0. Any other tile type logs
    /// an error and also yields 0, so a 0 result does not tell a missing case from a zero bonus.
    /// </summary>
    public float GetTilePlacementBonusByTileType(EGridTileType aTileType)
    {
        switch (aTileType)
        {
            case EGridTileType.Normal:
                return 0;
            case EGridTileType.Ocean:
            case EGridTileType.Flooding:
                return OceanTileBonus;
            case EGridTileType.City:
                return CityTileBonus;
            case EGridTileType.Greenery:
                return GreeneryTileBonus;
            case EGridTileType.Capital:
                return CapitalTileBonus;
            case EGridTileType.NaturalPreserve:
                return NaturalPreserveTileBonus;
            case EGridTileType.MiningArea:
                return MiningAreaTileBonus;
            case EGridTileType.CommercialDistrict:
                return CommercialDistrictTileBonus;
            case EGridTileType.NuclearZone:
                return NuclearZoneTileBonus;
            case EGridTileType.IndustrialCenter:
                return IndustrialCenterTileBonus;
            case EGridTileType.EcologicalZone:
                return EcologicalZoneTileBonus;
            case EGridTileType.LavaFlows:
                return LavaFlowsTileBonus;
            case EGridTileType.MoholeArea:
                return MoholeAreaTileBonus;
            case EGridTileType.RestrictedArea:
                return RestrictedAreaTileBonus;
            default:
                Debug.LogError("EGridTileType of type " + aTileType + " is not handled by AIPlayerDynamicValues.GetTilePlacementBonusByTileType");
                return 0;
        }
    }

    /// <summary>
    /// Mirrors GetTilePlacementBonusByTileType case for case, except that Normal has no field and
    /// falls to the default branch, which only logs. Ocean and Flooding increments go to
    /// OceanTileBonus, which the Aquifer standard project and the WaterTile bonus also read.
    /// </summary>
    public void IncrementTilePlacementBonusByTileType(EGridTileType aTileType, float aIncrementAmount)
    {
        switch (aTileType)
        {
            case EGridTileType.Ocean:
            case EGridTileType.Flooding:
                OceanTileBonus += aIncrementAmount;
                break;
            case EGridTileType.City:
                CityTileBonus += aIncrementAmount;
                break;
            case EGridTileType.Greenery:
                GreeneryTileBonus += aIncrementAmount;
                break;
            case EGridTileType.Capital:
                CapitalTileBonus += aIncrementAmount;
                break;
            case EGridTileType.NaturalPreserve:
                NaturalPreserveTileBonus += aIncrementAmount;
                break;
            case EGridTileType.MiningArea:
                MiningAreaTileBonus += aIncrementAmount;
                break;
            case EGridTileType.CommercialDistrict:
                CommercialDistrictTileBonus += aIncrementAmount;
                break;
            case EGridTileType.NuclearZone:
                NuclearZoneTileBonus += aIncrementAmount;
                break;
            case EGridTileType.IndustrialCenter:
                IndustrialCenterTileBonus += aIncrementAmount;
                break;
            case EGridTileType.EcologicalZone:
                EcologicalZoneTileBonus += aIncrementAmount;
                break;
            case EGridTileType.LavaFlows:
                LavaFlowsTileBonus += aIncrementAmount;
                break;
            case EGridTileType.MoholeArea:
                MoholeAreaTileBonus += aIncrementAmount;
                break;
            case EGridTileType.RestrictedArea:
                RestrictedAreaTileBonus += aIncrementAmount;
                break;
            default:
                Debug.LogError("Increment of TilePlacement for Tile Type " + aTileType.ToString() + " is not supported in AIPlayerDynamicValues");
                break;
        }
    }

    
    /// <summary>
    /// Chooses between the two stealing weights by the production flag alone; no resource type is
    /// involved.
    /// </summary>
    public float GetStealResourceValue(bool aIsProdValue)
    {
        return aIsProdValue ? StealingResourceProductionValue : StealingResourceValue;
    }


    /// <summary>
    /// The production flag matters only for megacredits, steel, titanium, plants, energy and heat.
    /// Microbe, animal, fighter and science each have a single value, returned either way. With the
    /// defaults, Plant gives 12.3 when aIsProdValue is true and 2.2 when it is false.
    /// </summary>
    public float GetResourceValueByType(EResourceType aResourceType, bool aIsProdValue = false)
    {
        switch (aResourceType)
        {
            case EResourceType.MegaCredit:
                return aIsProdValue ? MegaCreditProdResourceValue : MegaCreditResourceValue;
            case EResourceType.Steel:
                return aIsProdValue ? SteelProdResourceValue : SteelResourceValue;
            case EResourceType.Titanium:
                return aIsProdValue ? TitaniumProdResourceValue : TitaniumResourceValue;
            case EResourceType.Plant:
                return aIsProdValue ? PlantProdResourceValue : PlantResourceValue;
            case EResourceType.Energy:
                return aIsProdValue ? EnergyProdResourceValue : EnergyResourceValue;
            case EResourceType.Heat:
                return aIsProdValue ? HeatProdResourceValue : HeatResourceValue;
            case EResourceType.Microbe:
                return MicrobeResourceValue;
            case EResourceType.Animal:
                return AnimalResourceValue;
            case EResourceType.Fighter:
                return FighterResourceValue;
            case EResourceType.Science:
                return ScienceResourceValue;
            default:
                Debug.LogError("Resource of type " + aResourceType + " is not handled by GetResourceValueByType.");
                return 0;
        }
    }

    /// <summary>
    /// Uses the same mapping as GetResourceValueByType, so an increment here changes what that
    /// method returns next. For microbe, animal, fighter and science the flag is ignored and the
    /// single value is raised. Heat production and plant stock are also read by
    /// GetBonusValueByType, and megacredit production feeds TerraformingRatingValue.
    /// </summary>
    public void IncrementResourceValue(EResourceType aResourceType, bool aIsProdValue, float aIncrementAmount)
    {
        switch (aResourceType)
        {
            case EResourceType.MegaCredit:
                if (aIsProdValue) MegaCreditProdResourceValue += aIncrementAmount;
                else MegaCreditResourceValue += aIncrementAmount;
                break;
            case EResourceType.Steel:
                if (aIsProdValue) SteelProdResourceValue += aIncrementAmount;
                else SteelResourceValue += aIncrementAmount;
                break;
            case EResourceType.Titanium:
                if (aIsProdValue) TitaniumProdResourceValue += aIncrementAmount;
                else TitaniumResourceValue += aIncrementAmount;
                break;
            case EResourceType.Plant:
                if (aIsProdValue) PlantProdResourceValue += aIncrementAmount;
                else PlantResourceValue += aIncrementAmount;
                break;
            case EResourceType.Energy:
                if (aIsProdValue) EnergyProdResourceValue += aIncrementAmount;
                else EnergyResourceValue += aIncrementAmount;
                break;
            case EResourceType.Heat:
                if (aIsProdValue) HeatProdResourceValue += aIncrementAmount;
                else HeatResourceValue += aIncrementAmount;
                break;
            case EResourceType.Microbe:
                MicrobeResourceValue += aIncrementAmount;
                break;
            case EResourceType.Animal:
                AnimalResourceValue += aIncrementAmount;
                break;
            case EResourceType.Fighter:
                FighterResourceValue += aIncrementAmount;
                break;
            case EResourceType.Science:
                ScienceResourceValue += aIncrementAmount;
                break;
            default:
                Debug.LogError("Increment of Resource type " + aResourceType.ToString() + " is not supported in AIPlayerDynamicValues");
                break;
        }
    }

    /// <summary>
    /// ETagType.None, the default argument, returns DiscountAllCards. Tags without a case, such as
    /// City, Jovian, Power and Wild, log an error and fall through to the return of 0 below.
    /// </summary>
    public float GetResourceDiscountValueByTagType(ETagType aTagType = ETagType.None, bool aIsProdValue = false)
    {
        switch (aTagType)
        {
            case ETagType.Animal:
                return DiscountAnimalTag;
            case ETagType.Building:
                return DiscountBuildingTag;
            case ETagType.Earth:
                return DiscountEarthTag;
            case ETagType.Event:
                return DiscountEventTag;
            case ETagType.Microbe:
                return DiscountMicrobeTag;
            case ETagType.Plant:
                return DiscountPlantTag;
            case ETagType.Science:
                return DiscountScienceTag;
            case ETagType.Space:
                return DiscountSpaceTag;
            case ETagType.None:
                return DiscountAllCards;
            default:
                Debug.LogError("Discount value of Tag of type " + aTagType + " is not handled by PlayerDynamicValues.GetResourceDiscountValueByTagType.");
                break;
        }

        return 0;
    }

    /// <summary>
    /// Values each standard project from other weights in this class. Only Asteroid and Aquifer
    /// check the board, returning 0 once temperature or ocean level is at its maximum. Greenery,
    /// City and BufferGas return their constants regardless of the board.
    /// </summary>
    public float GetStandardProjectValue(EStandardProject aStandardProjectType)
    {
        switch (aStandardProjectType)
        {
            case EStandardProject.SellPatents:
                return SellPatentCardValue;
            // Adds the power plant's extra weight to one step of energy production: with the
            // defaults, 7 + 0 = 7.
            case EStandardProject.PowerPlant:
                return EnergyProdResourceValue + PowerPlantValue;
            case EStandardProject.Asteroid:
                // Without this early return, AsteroidValue would still be counted at the maximum,
                // because GetGlobalParameterBonus zeroes only its own part. Below the maximum the
                // defaults give 0 + 5 = 5.
                if (MonoSingleton<GameManager>.Instance.Game.GameData.TemperatureLevel.HasReachedMaxValue())
                {
                    return 0;
                }
                return GetGlobalParameterBonus(EGlobalParameter.TemperatureLevel) + AsteroidValue;
            case EStandardProject.Aquifer:
                if (MonoSingleton<GameManager>.Instance.Game.GameData.OceanLevel.HasReachedMaxValue())
                {
                    return 0;
                }
                // Below the maximum the defaults give 0 + 7.5 = 7.5. OceanTileBonus grows through
                // the Ocean, Flooding and WaterTile increments.
                return OceanTileBonus + OceanValue;
            case EStandardProject.Greenery:
                return GreeneryValue;
            case EStandardProject.City:
                return CityValue;
            case EStandardProject.BufferGas:
                return BufferGasValue;
            default:
                Debug.LogError("Standard project of type " + aStandardProjectType.ToString() + " is not supported in AIPlayerDynamicValues");
                return 0;
        }
    }

    /// <summary>
    /// Returns the configured bonus for raising a parameter, or 0 once that parameter is at its
    /// maximum, so a maxed parameter adds nothing to a score. Only temperature, oxygen and ocean
    /// level are handled.
    /// </summary>
    public float GetGlobalParameterBonus(EGlobalParameter aGlobalParameterType)
    {
        switch (aGlobalParameterType)
        {
            case EGlobalParameter.TemperatureLevel:
                if (MonoSingleton<GameManager>.Instance.Game.GameData.GetGlobalParameterData(EGlobalParameter.TemperatureLevel).HasReachedMaxValue())
                {
                    return 0;
                }
                return IncreaseTemperatureBonus;
            case EGlobalParameter.OxygenLevel:
                if (MonoSingleton<GameManager>.Instance.Game.GameData.GetGlobalParameterData(EGlobalParameter.OxygenLevel).HasReachedMaxValue())
                {
                    return 0;
                }
                return IncreaseOxygenBonus;
            case EGlobalParameter.OceanLevel:
                if (MonoSingleton<GameManager>.Instance.Game.GameData.GetGlobalParameterData(EGlobalParameter.OceanLevel).HasReachedMaxValue())
                {
                    return 0;
                }
                return IncreaseOceanLevelBonus;
            default:
                Debug.LogError("Global parameter bonus of type " + aGlobalParameterType.ToString() + " is not supported in AIPlayerDynamicValues");
                return 0;
        }
    }

    /// <summary>
    /// CostValue is used only by the Cost case, where it is scaled by the megacredit value; with
    /// the defaults, 3 × 1 = 3. Heat reads the heat production weight, while Plant, Steel and
    /// Titanium read stock weights.
    /// </summary>
    public float GetBonusValueByType(EBonusType aPlacementBonuses, int CostValue)
    {
        switch (aPlacementBonuses)
        {
            case EBonusType.Card:
                return FreeCardValue;
            case EBonusType.Heat:
                return HeatProdResourceValue;
            case EBonusType.Plant:
                return PlantResourceValue;
            case EBonusType.Steel:
                return SteelResourceValue;
            case EBonusType.Temperature:
                return IncreaseTemperatureBonus;
            case EBonusType.Titanium:
                return TitaniumResourceValue;
            case EBonusType.WaterTile:
                return OceanTileBonus;
            case EBonusType.Cost:
                return CostValue * MegaCreditResourceValue;
            default:
                Debug.LogError("Bonus of type " + aPlacementBonuses.ToString() + " is not supported in AIPlayerDynamicValues");
                return 0;
        }
    }

    /// <summary>
    /// Adds to the field that GetBonusValueByType reads for each type. These fields are shared:
    /// Heat raises HeatProdResourceValue and WaterTile raises OceanTileBonus, so the resource, tile
    /// and standard project lookups change too. Cost has no field and only logs.
    /// </summary>
    public void IncrementBonusValue(EBonusType aPlacementBonuses, float aIncrementValue)
    {
        switch (aPlacementBonuses)
        {
            case EBonusType.Card:
                FreeCardValue += aIncrementValue;
                break;
            case EBonusType.Heat:
                HeatProdResourceValue += aIncrementValue;
                break;
            case EBonusType.Plant:
                PlantResourceValue += aIncrementValue;
                break;
            case EBonusType.Steel:
                SteelResourceValue += aIncrementValue;
                break;
            case EBonusType.Temperature:
                IncreaseTemperatureBonus += aIncrementValue;
                break;
            case EBonusType.Titanium:
                TitaniumResourceValue += aIncrementValue;
                break;
            case EBonusType.WaterTile:
                OceanTileBonus += aIncrementValue;
                break;
            default:
                Debug.LogError("Increment Bonus of type " + aPlacementBonuses.ToString() + " is not supported in AIPlayerDynamicValues");
                break;
        }
    }

    /// <summary>
    /// Sums GetBonusValueByType over the list, so repeated entries count once each and an empty
    /// list gives 0. With the defaults, [Steel, Steel, Card] gives 1.5 + 1.5 + 2 = 5.
    /// </summary>
    public float GetBonusValuesByType(List<EBonusType> aPlacementBonuses, int CostValue)
    {
        float __Sum = 0;
        for (int i = 0; i < aPlacementBonuses.Count; i++)
        {
            __Sum += GetBonusValueByType(aPlacementBonuses[i], CostValue);
        }
        return __Sum;
    }

    /// <summary>
    /// Each plain tag returns its own bonus and None returns 0. Wild returns the best bonus over
    /// all tags through GetMaxBonusByTagType, not WildTagBonus alone.
    /// </summary>
    public float GetBonusByTagType(ETagType aTagType)
    {
        switch (aTagType)
        {
            case ETagType.Animal:
                return AnimalTagBonus;
            case ETagType.Building:
                return BuildingTagBonus;
            case ETagType.City:
                return CityTagBonus;
            case ETagType.Earth:
                return EarthTagBonus;
            case ETagType.Event:
                return EventTagBonus;
            case ETagType.Jovian:
                return JovianTagBonus;
            case ETagType.Microbe:
                return MicrobeTagBonus;
            case ETagType.Plant:
                return PlantTagBonus;
            case ETagType.Power:
                return PowerTagBonus;
            case ETagType.Science:
                return ScienceTagBonus;
            case ETagType.Space:
                return SpaceTagBonus;
            case ETagType.Wild:
                return GetMaxBonusByTagType();
            case ETagType.None:
                return 0;
            default:
                Debug.LogError("Bonus of tag type " + aTagType.ToString() + " is not supported in AIPlayerDynamicValues");
                return 0;
        }
    }

    /// <summary>
    /// Scans every ETagType value and reads Wild through WildTagBonus directly, so the scan does
    /// not call back into the Wild case and recurse. None is among the values and scores 0, so the
    /// result is never below 0, even when every bonus is negative. Example: Space 3, Wild 1 and the
    /// rest 0 give 3.
    /// </summary>
    private float GetMaxBonusByTagType()
    {
        float __MaxValue = float.MinValue;
        foreach(ETagType __TagType in Enum.GetValues(typeof(ETagType)))
        {
            float __TagValue = __TagType == ETagType.Wild ? WildTagBonus : GetBonusByTagType(__TagType);
            if(__TagValue > __MaxValue)
            {
                __MaxValue = __TagValue;
            }
        }
        return __MaxValue;
    }

    /// <summary>
    /// Wild raises WildTagBonus, which GetBonusByTagType sees only as one candidate in its maximum.
    /// None has no field and only logs.
    /// </summary>
    public void IncrementTagBonusValue(ETagType aTagType, float aIncrementValue)
    {
        switch (aTagType)
        {
            case ETagType.Animal:
                AnimalTagBonus += aIncrementValue;
                break;
            case ETagType.Building:
                BuildingTagBonus += aIncrementValue;
                break;
            case ETagType.City:
                CityTagBonus += aIncrementValue;
                break;
            case ETagType.Earth:
                EarthTagBonus += aIncrementValue;
                break;
            case ETagType.Event:
                EventTagBonus += aIncrementValue;
                break;
            case ETagType.Jovian:
                JovianTagBonus += aIncrementValue;
                break;
            case ETagType.Microbe:
                MicrobeTagBonus += aIncrementValue;
                break;
            case ETagType.Plant:
                PlantTagBonus += aIncrementValue;
                break;
            case ETagType.Power:
                PowerTagBonus += aIncrementValue;
                break;
            case ETagType.Science:
                ScienceTagBonus += aIncrementValue;
                break;
            case ETagType.Space:
                SpaceTagBonus += aIncrementValue;
                break;
            case ETagType.Wild:
                WildTagBonus += aIncrementValue;
                break;
            default:
                Debug.LogError("Increment of Tag type " + aTagType.ToString() + " is not supported in AIPlayerDynamicValues");
                break;
        }
    }
    
    /// <summary>
    /// Builds the list of public float fields on first use and reuses it afterwards. Private
    /// fields, including the GenLeftMultiplier cache, and non-float fields are left out.
    /// </summary>
    static List<FieldInfo> GetFields()
    {
        if (s_cachedFields == null)
        {
            s_cachedFields = typeof(AIPlayerDynamicValues).GetFields().Where(field => field.FieldType == typeof(float)).ToList();
        }
        return s_cachedFields;
    }
}
