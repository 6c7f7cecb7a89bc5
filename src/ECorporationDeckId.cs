/// <summary>
/// Corporation deck ids with explicit values; None is 0 and the number 3 is left unused.
/// </summary>
public enum ECorporationDeckId
{
    None = 0,
    BeginnerCorporation = 1,
    BaseCorporations = 2,
    CorporateEraCorporation = 4,
    PaxCorporation = 5,
    PreludeCorporation = 6,
    PromotionCorporation = 7,
}
