/*
 * Award bookkeeping that extends the generic achievement data with a first and a second score
 * value, both kept when the data is copied.
 */
using LorvaTor;

public class TM_AwardsData : TM_GameAchievementsData<EAwardType>
{
	#region Properties
	public int FirstScoreValue { get; protected set; }
	public int SecondScoreValue { get; protected set; }
	#endregion

	public TM_AwardsData()
	{}

	public TM_AwardsData(int aAchievementsAvailable, int aFirstAwardScoreValue, int aSecondAwardScoreValue) : base(aAchievementsAvailable)
	{
		FirstScoreValue = aFirstAwardScoreValue;
		SecondScoreValue = aSecondAwardScoreValue;
	}

	/// <summary>
	/// The base helper copies the slots, the allowed count and the purchase mask, then both score
	/// values are set so the copy scores the same.
	/// </summary>
	protected override BaseData Copy()
	{
		TM_AwardsData copy = new TM_AwardsData();
		CopyAchievements(this, copy);
		copy.FirstScoreValue = FirstScoreValue;
		copy.SecondScoreValue = SecondScoreValue;
		return copy;
	}
}
