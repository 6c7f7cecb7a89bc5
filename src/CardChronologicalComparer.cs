/*
 * Orders cards by their position in a player's board card order, read through the GameManager
 * singleton using the first card's player for both cards; a positive Modifier sorts ascending,
 * otherwise descending, and ChangeModifier flips the sign.
 */
using LorvaTor;

public class CardChronologicalComparer : BaseCardComparer
{
    public override void ChangeModifier()
    {
        Modifier *= -1;
    }

    public override int Compare(CardPreview a, CardPreview b)
    {
        TM_PlayerBoardData aBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(a.PlayerID);
        int aCardOrder = aBoardData.GetCardOrder(a.CardId);
        int bCardOrder = aBoardData.GetCardOrder(b.CardId);

        if (Modifier > 0)
        {
            return aCardOrder.CompareTo(bCardOrder);
        }
        return bCardOrder.CompareTo(aCardOrder);
    }
}
