/// <summary>
/// Who a card affects: Self (0, the default), Opponents or Everyone.
/// </summary>
public enum ECardTarget
{
	Self,
	Opponents,
	Everyone
}
