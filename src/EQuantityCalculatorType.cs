/// <summary>
/// How a quantity is worked out: Static or ByTag.
/// </summary>
public enum EQuantityCalculatorType
{
    Static,
    ByTag
}
