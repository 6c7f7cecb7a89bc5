/// <summary>
/// Kinds of deck: Cards (0), Corporations or Prelude.
/// </summary>
public enum EDeckType
{
	Cards,
	Corporations,
	Prelude
}
