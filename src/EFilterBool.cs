/// <summary>
/// Values of a chosen online game filter flag (not chosen is EFilterGlobal.Any).
/// </summary>
public enum EFilterBool
{
	No = 0,
	Yes = 1
}
