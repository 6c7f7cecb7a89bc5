/*
 * Sorts cards by cost; Modifier starts at -1 on construction, so sorting puts the most expensive
 * cards first, and ChangeModifier flips the direction.
 */
using UnityEngine;

public class CardCostComparer : BaseCardComparer
{
    public CardCostComparer() : base()
    {
        Modifier = -1;
    }

    public override void ChangeModifier()
    {
        Modifier *= -1;
    }

    public override int Compare(CardPreview a, CardPreview b)
    {
        if (Modifier > 0)
        {
            return a.CardData.Cost.CompareTo(b.CardData.Cost);
        }
        return b.CardData.Cost.CompareTo(a.CardData.Cost);
    }
}
