/// <summary>
/// Card ids by name, for the rules that single out a card (the AI's purchase estimate). The ids are
/// the printed card numbers, as the cards' own checks use them (12, 187, 200). Mining_Colony names a
/// card that no deck of this game holds, so its id matches no card.
/// </summary>
public enum ECardName
{
    Mining_Colony = -1,
    Search_For_Life = 5,
}
