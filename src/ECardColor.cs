/// <summary>
/// Card colors: Blue is 0 and the default, with None at -1.
/// </summary>
public enum ECardColor
{
    None = -1, //Invalid

    Blue,
    Green,
    Red,
    Pink
}
