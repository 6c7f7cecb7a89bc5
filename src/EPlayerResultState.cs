/// <summary>
/// Player result states; None is 0, followed by HorseRace, ReorderPlayers and ScoreBoard.
/// </summary>
public enum EPlayerResultState
{
	None,
	HorseRace,
	ReorderPlayers,
	ScoreBoard
}
