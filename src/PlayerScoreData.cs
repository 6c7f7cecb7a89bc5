/*
 * Holds one player's end-of-game score breakdown, identified by PlayerLocalId, and GetScorePerType
 * reduces any one category to a single int. Awards, milestones, cities and greeneries are lists
 * summed over each tuple's second item, so points are added as entries rather than as one running
 * total.
 */
using System.Collections.Generic;
using System.Linq;
using Eppy;

public class PlayerScoreData
{
	public int PlayerLocalId { get; private set; }
	public List<TupleLH<EAwardType, int>> AwardsScore;
	public List<TupleLH<EMilestoneType, int>> MilestonesScore;
	public int TerraFormingScore;
	public List<TupleLH<int, int>> CitiesScore;
	public List<TupleLH<int, int>> GreeneriesScore;
	public int VictoryPoints;
	public bool HasEquality;
	public bool IsWinner;
	public int FinalScore;
	public int Credits;

	public PlayerScoreData(int aPlayerLocalId)
	{
		PlayerLocalId = aPlayerLocalId;

		AwardsScore = new List<TupleLH<EAwardType, int>>();
		MilestonesScore = new List<TupleLH<EMilestoneType, int>>();
		CitiesScore = new List<TupleLH<int, int>>();
		GreeneriesScore = new List<TupleLH<int, int>>();
		VictoryPoints = 0;
		Credits = 0;
	}

	/// <summary>
	/// Types not matched by the switch fall through to 0, and an empty list also sums to 0; for
	/// example, CitiesScore entries (3, 1) and (7, 2) give 3 for EScoreType.CitiesScore.
	/// </summary>
	public int GetScorePerType(EScoreType aType)
	{
		switch (aType)
		{
			case EScoreType.AwardsScore:
				return AwardsScore.Sum(x => x.Item2);
			case EScoreType.MilestonesScore:
				return MilestonesScore.Sum(x => x.Item2);
			case EScoreType.TerraFormingScore:
				return TerraFormingScore;
			case EScoreType.CitiesScore:
				return CitiesScore.Sum(x => x.Item2);
			case EScoreType.GreeneriesScore:
				return GreeneriesScore.Sum(x => x.Item2);
			case EScoreType.VictoryPoints:
				return VictoryPoints;
			case EScoreType.FinalScore:
				return FinalScore;
		}

		return 0;
	}
}
