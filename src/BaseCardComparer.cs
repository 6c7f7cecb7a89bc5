/*
 * Base comparer for sorting CardPreview lists; Modifier starts at 1, the default Compare treats
 * every pair as equal, and subclasses define ChangeModifier.
 */
using System.Collections.Generic;

public abstract class BaseCardComparer : IComparer<CardPreview>
{
    public int Modifier { get; set; }

    public BaseCardComparer()
    {
        Modifier = 1;
    }

    public virtual int Compare(CardPreview a, CardPreview b)
    {
        return 0;
    }

    public abstract void ChangeModifier();
}
