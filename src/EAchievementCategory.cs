/// <summary>
/// Kind of achievement an action buys; the values are the category numbers stored in the game
/// actions (1 for an award, 2 for a milestone).
/// </summary>
public enum EAchievementCategory
{
	None = 0,
	Award = 1,
	Milestone = 2
}
