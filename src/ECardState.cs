/// <summary>
/// States a card can be shown in, for viewing, selecting, buying, playing or drafting it; ViewOnly
/// is 0.
/// </summary>
public enum ECardState
{
    ViewOnly,
    SelectCard,
    BuyCard,
    PlayCard,
    ChooseCardAction,
    ChooseResourceToConvert,
    ViewOpponent,
    DraftCard,
    SelectAndPlayCardFromHandAction,
    PreludeCard,
    PlayPreludeCard,
    SelectAndPlayPreludeCardAction,
}
