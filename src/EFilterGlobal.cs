/// <summary>
/// Value of an online game filter flag that is not chosen: any game passes it.
/// </summary>
public enum EFilterGlobal
{
	Any = -1
}
