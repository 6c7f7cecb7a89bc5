/*
 * Hands out one cached comparer per sorting method, so a Modifier set on it by one sort persists
 * into later calls and is shared by every caller that asks for that method. The first request for
 * a method builds the matching comparer and stores it; a method with no case, such as None or Max,
 * logs an error and caches null, so later requests for it return null without logging again.
 */
using System.Collections.Generic;
using UnityEngine;

public static class CardComparerFactory
{
    private static Dictionary<ESortingMethod, BaseCardComparer> m_CardComparers = new Dictionary<ESortingMethod, BaseCardComparer>();

    public static BaseCardComparer GetCardComparer(ESortingMethod aSortingMethod)
    {
        if (m_CardComparers.ContainsKey(aSortingMethod))
        {
            return m_CardComparers[aSortingMethod];
        }
        BaseCardComparer cardComparer = null;
        // cardComparer was just set to null, so this block runs on every cache miss.
        if (null == cardComparer)
        {
            switch(aSortingMethod)
            {
                case ESortingMethod.Cost:
                    cardComparer = new CardCostComparer();
                    break;
                case ESortingMethod.CardColor:
                    cardComparer = new CardColorComparer();
                    break;
                case ESortingMethod.Tags:
                    cardComparer = new CardTagComparer();
                    break;
                case ESortingMethod.Playability:
                    cardComparer = new CardPlayabilityComparer();
                    break;
                case ESortingMethod.Chronological:
                    cardComparer = new CardChronologicalComparer();
                    break;
                default:
                    Debug.LogError("[CardComparerFactory] - No comparer for sorting method of type " + aSortingMethod);
                    break;
            }
            m_CardComparers.Add(aSortingMethod, cardComparer);
        }

        return cardComparer;
    }
}
