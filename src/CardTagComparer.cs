/*
 * Sorts cards by their highest tag index after rotating each tag by Modifier modulo one less than
 * the ETagType count, with untagged cards placed before tagged ones. ChangeModifier steps the
 * rotation back by one and wraps, e.g. with a count of 5, Modifier 0 becomes 4.
 */
using System;
using System.Collections.Generic;

public class CardTagComparer : BaseCardComparer
{
    private int m_TotalEnumCount = Enum.GetNames(typeof(ETagType)).Length - 1;

    public override void ChangeModifier()
    {
        --Modifier;
        Modifier = (Modifier + m_TotalEnumCount) % m_TotalEnumCount;
    }

    public override int Compare(CardPreview a, CardPreview b)
    {
        if (a.CardData.Tags.Count == 0)
        {
            return b.CardData.Tags.Count == 0 ? 0 : -1;
        }
        if (b.CardData.Tags.Count == 0)
        {
            return 1;
        }
        int aTagValue = CalculateTagValue(a.CardData.Tags);
        int bTagValue = CalculateTagValue(b.CardData.Tags);
        return aTagValue.CompareTo(bTagValue);
    }

    private int CalculateTagValue(List<ETagType> aTags)
    {
        int highestValue = 0;
        for (int i = 0; i < aTags.Count; ++i)
        {
            highestValue = Math.Max(highestValue, ((int)aTags[i] + Modifier + m_TotalEnumCount) % m_TotalEnumCount);
        }
        return highestValue;
    }
}
