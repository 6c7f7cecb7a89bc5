/*
 * Sorts cards by color index rotated by Modifier modulo the ECardColor count, so each
 * ChangeModifier call changes which color comes first; e.g. with 4 colors and Modifier 1, color 3
 * maps to 0 and sorts first.
 */
using System;

public class CardColorComparer : BaseCardComparer
{
    private int m_TotalEnumCount = Enum.GetNames(typeof(ECardColor)).Length;

    public override void ChangeModifier()
    {
        --Modifier;
        Modifier = (Modifier + m_TotalEnumCount) % m_TotalEnumCount;
    }

    public override int Compare(CardPreview a, CardPreview b)
    {
        int aMod = ((int)a.CardData.Color + Modifier + m_TotalEnumCount) % m_TotalEnumCount;
        int bMod = ((int)b.CardData.Color + Modifier + m_TotalEnumCount) % m_TotalEnumCount;
        return aMod.CompareTo(bMod);
    }
}
