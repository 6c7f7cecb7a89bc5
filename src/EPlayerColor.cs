/// <summary>
/// Player colors; Green is 0 and the default, and None comes last at 5.
/// </summary>
public enum EPlayerColor
{
    Green,
    Grey,
    Yellow,
    Red,
    Blue,
    None,
}
