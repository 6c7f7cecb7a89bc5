/// <summary>
/// What a card view screen shows; ViewHandCards is 0.
/// </summary>
public enum EViewCardsScreenState
{
    ViewHandCards,
    ViewPlayerUsedCards,
    ViewOpponentUsedCards,
    ViewHandCardsDuringAction,
    ViewPreludeCards,
    ViewPreludeCardsDuringAction,
}
