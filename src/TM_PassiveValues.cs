/*
 * Per-player modifiers on costs and rules: general and per-tag card discounts, standard project
 * and conversion discounts, temporary boosts and requirement ignoring with reset methods,
 * protected resources and conversion modifiers. The constructor adds a zero entry for every
 * ETagType and EStandardProject value so the increment methods can add to keys that already exist.
 * Copy builds a fresh instance and copies each field across, temporary values included.
 */
using System;
using System.Collections.Generic;
using LorvaTor;
using UnityEngine;

public class TM_PassiveValues : BaseData
{
    [Header("Discounts")]
    public int CardDiscount;
    /// <summary>
    /// The constructor fills this with a zero for every tag.
    /// </summary>
    public Dictionary<ETagType, int> CardDiscountOnTag = new Dictionary<ETagType, int>();
    public Dictionary<EStandardProject, int> StandardProjectDiscounts = new Dictionary<EStandardProject, int>();
    /// <summary>
    /// Starts with Heat and Plant at zero; IncreaseConversionDiscount adds any other type on first
    /// use.
    /// </summary>
    public Dictionary<EResourceType, int> ConversionDiscounts = new Dictionary<EResourceType, int> {
        {EResourceType.Heat, 0}, {EResourceType.Plant,0}
    };

    [Header("Temporary Boosts")]
    public int TemporaryCardDiscount;
    public int TemporaryGlobalParameterDiscount;

    [Header("Temporary Ignoring")]
    public ECardRequirementIgnoring TemporaryIgnoringGlobalParameterRequirements;

    [Header("Other")]
    public int GlobalRequirementsModifier;
    public Dictionary<int, List<TM_ResourceData>> ProtectedFromEveryoneCards = new Dictionary<int, List<TM_ResourceData>>();
    /// <summary>
    /// TM_ResourceData equality is by resource type and production flag, not by reference.
    /// </summary>
    public List<TM_ResourceData> ProtectedResources = new List<TM_ResourceData>();
    public bool CanPayWithHeat;
    /// <summary>
    /// Starts with Titanium and Steel at zero; GetResourceBonusValue returns 0 for any other type.
    /// </summary>
    public Dictionary<EResourceType, int> ConversionModifiers = new Dictionary<EResourceType, int> {
        {EResourceType.Titanium, 0}, {EResourceType.Steel,0}
    };

    public TM_PassiveValues()
    {
        // ETagType.None also gets a key here, but IncrementCardDiscount sends None to
        // CardDiscount, so that entry is not raised through it.
        foreach (ETagType tag in Enum.GetValues(typeof(ETagType)))
        {
            CardDiscountOnTag.Add(tag, 0);
        }
        foreach (EStandardProject standardProject in Enum.GetValues(typeof(EStandardProject)))
        {
            StandardProjectDiscounts.Add(standardProject, 0);
        }
    }

    protected override BaseData Copy()
    {
        // Temporary discounts and requirement ignoring are copied too, so a copy keeps any boosts
        // still active.
        TM_PassiveValues copy = new TM_PassiveValues
        {
            CardDiscount = CardDiscount
        };
        copy.CardDiscountOnTag.Copy(CardDiscountOnTag);
        copy.StandardProjectDiscounts.Copy(StandardProjectDiscounts);
        copy.ConversionDiscounts.Copy(ConversionDiscounts);
        copy.TemporaryCardDiscount = TemporaryCardDiscount;
        copy.TemporaryGlobalParameterDiscount = TemporaryGlobalParameterDiscount;
        copy.TemporaryIgnoringGlobalParameterRequirements = TemporaryIgnoringGlobalParameterRequirements;
        copy.GlobalRequirementsModifier = GlobalRequirementsModifier;
        copy.ProtectedFromEveryoneCards.Copy(ProtectedFromEveryoneCards);
        copy.ProtectedResources.Copy(ProtectedResources);
        copy.CanPayWithHeat = CanPayWithHeat;
        copy.ConversionModifiers.Copy(ConversionModifiers);
        return copy;
    }

    public int GetResourceBonusValue(EResourceType aResourceType)
    {
        return ConversionModifiers.ContainsKey(aResourceType) ? ConversionModifiers[aResourceType] : 0;
    }
    /// <summary>
    /// ETagType.None raises the general CardDiscount; any other tag raises only that tag's entry,
    /// e.g. a tag with 2 adds 2 to its own value alone.
    /// </summary>
    public void IncrementCardDiscount(ETagType aTagType, int aDiscountValue)
    {
        if (aTagType == ETagType.None)
        {
            CardDiscount += aDiscountValue;
        }
        else
        {
            // The += indexer needs the key to exist, which the constructor guarantees for every
            // tag.
            CardDiscountOnTag[aTagType] += aDiscountValue;
        }
    }

    public void IncrementStandardProjectDiscount(EStandardProject aStandardProjectType, int aDiscountValue)
    {
        // Relies on the constructor having added every standard project, or the indexer throws
        // KeyNotFoundException.
        StandardProjectDiscounts[aStandardProjectType] += aDiscountValue;
    }

    public void ResetTemporaryCardDiscount()
    {
        TemporaryCardDiscount = 0;
    }

    public void ResetTemporaryGlobalParameterDiscount()
    {
        TemporaryGlobalParameterDiscount = 0;
    }

    public void ResetTemporaryIgnoringGlobalParameterRequirements()
    {
        TemporaryIgnoringGlobalParameterRequirements = ECardRequirementIgnoring.None;
    }

    /// <summary>
    /// Unlike the card and project increments, a missing key is created with the given amount
    /// instead of throwing.
    /// </summary>
    public void IncreaseConversionDiscount(EResourceType aResourceType, int aIncreaseDiscountQuantity)
    {
        if (ConversionDiscounts.ContainsKey(aResourceType))
            ConversionDiscounts[aResourceType] += aIncreaseDiscountQuantity;
        else
            ConversionDiscounts[aResourceType] = aIncreaseDiscountQuantity;
    }

    /// <summary>
    /// A type with no entry reads as 0.
    /// </summary>
    public int GetConversionDiscount(EResourceType aResourceType)
    {
        return ConversionDiscounts.ContainsKey(aResourceType) ? ConversionDiscounts[aResourceType] : 0;
    }

} // TM_PassiveValues
