/*
 * Counts tags per ETagType for a player, with visible and hidden tallies seeded at zero for every
 * enum value so lookups never miss a key. Cards add their tags, red cards into the hidden tally
 * except for Event tags; Set and Increase clamp at zero. Those three changes raise
 * OnTagQuantityChanged, while ResetAllTagQuantities does not. Queries read the visible tally only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.Collections;
using UnityEngine;

public class TM_TagDataBank : BaseData
{
    private Dictionary<ETagType, int> TagQuantities = new Dictionary<ETagType, int>();
    private Dictionary<ETagType, int> HiddenTagQuantities = new Dictionary<ETagType, int>();

    public event Action OnTagQuantityChanged;

    public int TemporaryNumberOfWildTagsRemaining = 0;

    public TM_TagDataBank()
    {
        TagQuantities = new Dictionary<ETagType, int>();

        foreach (ETagType tagType in Enum.GetValues(typeof(ETagType)))
        {
            TagQuantities[tagType] = 0;
            HiddenTagQuantities[tagType] = 0;
        }
    }

    protected override BaseData Copy()
    {
        TM_TagDataBank TagDataBankCopy = new TM_TagDataBank();

        // Builds a fresh bank and fills its visible quantities from this one through the
        // dictionary Copy helper.
        TagDataBankCopy.TagQuantities.Copy(TagQuantities);
        return TagDataBankCopy;
    }

    /// <summary>
    /// Get the quantity of the ETagType given in parameter.
    /// If CountWild is true, returns also the quantity of Wild tags
    /// </summary>
    public int GetTagQuantity(ETagType aTagType, bool CountWild = true)
    {
        // Count Wilds if aTagType is not Wild and CountWild is true
        return TagQuantities[aTagType] + ((CountWild && aTagType != ETagType.Wild) ? GetTagQuantity(ETagType.Wild, false) : 0);
    }

    public int GetAllTagQuantities()
    {
        int TotalTagQuantities = 0;
        foreach (KeyValuePair<ETagType, int> tagTypeQuantity in TagQuantities)
        {
            // Sums visible quantities only, Wild included; hidden tallies are not counted.
            TotalTagQuantities += tagTypeQuantity.Value;
        }

        return TotalTagQuantities;
    }

    public int GetDifferentTagsAmount()
    {
        // Counts keys, and every ETagType is a key from construction, so this is the number of
        // enum values whatever the quantities.
        return TagQuantities.Keys.Count;
    }

    public int GetDifferentTagsAmoutWithQuantity(int quantityMin, params ETagType[] excludedTypes)
    {
        int nb = 0;
        foreach (KeyValuePair<ETagType, int> kvp in TagQuantities)
        {
            // Example: with Science 2, Event 1 and the rest 0, quantityMin 1 excluding Event gives
            // 1; quantityMin 0 counts every type not excluded.
            if (kvp.Value >= quantityMin && !excludedTypes.Contains(kvp.Key))
            {
                nb++;
            }
        }
        return nb;
    }

    public void AddTagsBasedOnCard(int aCardID)
    {
        AddTagsBasedOnCard(GameManager.Instance.DataSet.CardDataSet.GetCardById(aCardID));
    }

    public void AddTagsBasedOnCard(TM_CardData aCardData)
    {
        // Red cards go to the hidden tally, all others to the visible one.
        var tagCollection = aCardData.Color is ECardColor.Red ? HiddenTagQuantities : TagQuantities;

        for (int i = 0; i < aCardData.Tags.Count; ++i)
        {
            ETagType tagType = aCardData.Tags[i];
            if (tagType == ETagType.Event)
            {
                // Event are always added as visible tag
                TagQuantities[tagType]++;
            }
            else
            {
                tagCollection[tagType]++;
            }
        }

        if (OnTagQuantityChanged != null)
        {
            OnTagQuantityChanged.Invoke();
        }
    }

    /// <summary>
    /// Set the quantity of the given ETagType
    /// </summary>
    public void SetTagQuantity(ETagType aTagType, int aQuantity)
    {
        TagQuantities[aTagType] = Mathf.Max(0, aQuantity);

        if (OnTagQuantityChanged != null)
        {
            OnTagQuantityChanged.Invoke();
        }
    }

    /// <summary>
    /// Increase or decrease the quantity of the given ETagType with the quantity parameter
    /// </summary>
    public void IncreaseTagQuantity(ETagType aTagType, int aQuantity)
    {
        TagQuantities[aTagType] = Mathf.Max(0, TagQuantities[aTagType] + aQuantity);

        if (OnTagQuantityChanged != null)
        {
            OnTagQuantityChanged.Invoke();
        }
    }

    public void ResetAllTagQuantities()
    {
        // Keys are copied first so the loop does not enumerate the dictionary it writes to; hidden
        // tallies are left untouched.
        List<ETagType> ETagTypeKeys = TagQuantities.Keys.ToList();
        foreach (ETagType type in ETagTypeKeys)
        {
            TagQuantities[type] = 0;
        }
    }

    public void RefillTemporaryNumberOfWildTagsRemaining()
    {
        // Wild never counts itself twice: with 2 Wild tags this stores 2, even though CountWild
        // defaults to true.
        TemporaryNumberOfWildTagsRemaining = GetTagQuantity(ETagType.Wild);
    }
}
