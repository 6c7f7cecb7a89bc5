/// <summary>
/// Card eras with fixed numbers and None at -1; Basic is 0 and the default.
/// </summary>
public enum ECardEra
{
    None = -1,

    Basic = 0,
    Corporate = 1,
    Venus = 2,
    Promo = 3,
    Prelude = 4
}
