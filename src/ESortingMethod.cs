/// <summary>
/// Sort orders for cards; None is 0, the default.
/// </summary>
public enum ESortingMethod
{
    None,
    Cost,
    Playability,
    CardColor,
    Tags,
    Chronological
}
