/// <summary>
/// A player's game outcome: victory, defeat or draw.
/// </summary>
enum EPlayerResult
{
	victory,
	defeat,
	draw
}
