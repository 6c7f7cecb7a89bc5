/*
 * Sorts cards by whether their card player action, fetched from each card owner's board through
 * the GameManager singleton, can be played now. With the starting Modifier of -1 the two results
 * are compared in swapped order, so the card with the greater CanPlayAction result sorts first;
 * ChangeModifier flips the sign.
 */
using LorvaTor;

public class CardPlayabilityComparer : BaseCardComparer
{
    public CardPlayabilityComparer()
    {
        Modifier = -1;
    }

    public override void ChangeModifier()
    {
        Modifier *= -1;
    }

    public override int Compare(CardPreview a, CardPreview b)
    {
        CardPlayerAction aCardPlayerAction = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(a.PlayerID).PlayerActionBank.GetCardPlayerAction(a.CardData.CardId);
        CardPlayerAction bCardPlayerAction = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(b.PlayerID).PlayerActionBank.GetCardPlayerAction(b.CardData.CardId);
        if (Modifier < 0)
        {
            return bCardPlayerAction.CanPlayAction(false).CompareTo(aCardPlayerAction.CanPlayAction(false));
        }
        return aCardPlayerAction.CanPlayAction(false).CompareTo(bCardPlayerAction.CanPlayAction(false));
    }
}
