/// <summary>
/// Kinds of bonus; None is 0, the default value of the type.
/// </summary>
public enum EBonusType
{
	None,
	Card,
	Steel,
	Titanium,
	Plant,
	Heat,
	Temperature,
	WaterTile,
	Cost
}
