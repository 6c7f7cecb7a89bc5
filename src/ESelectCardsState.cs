/// <summary>
/// Card-selection modes, from BuyCards at 0 through PreludeCards at 4.
/// </summary>
public enum ESelectCardsState
{
    BuyCards,
    SelectCards,
    ViewOnly,
    DraftSelection,
    PreludeCards,
}
