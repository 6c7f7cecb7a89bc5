/*
 * Adds a score value, 5 by default, and a list of milestone requirements to achievement data. Copy
 * duplicates the achievement data through CopyAchievements, but gives the copy the same
 * requirement list object.
 */
using System.Collections.Generic;

public class TM_MilestonesData : TM_GameAchievementsData<EMilestoneType>
{
    public int ScoreValue = 5;
    List<TM_MilestoneRequirement> m_Requirements;

    public TM_MilestonesData()
    {
    }

    public TM_MilestonesData(int aAchievementsAvailable, int aScoreValue, List<TM_MilestoneRequirement> aRequirements = null) : base(aAchievementsAvailable)
    {
        ScoreValue = aScoreValue;
        m_Requirements = aRequirements;
    }

    protected override BaseData Copy()
    {
        TM_MilestonesData milestoneData = new TM_MilestonesData();
        CopyAchievements(this, milestoneData);
        milestoneData.m_Requirements = m_Requirements;
        milestoneData.ScoreValue = ScoreValue;
        return milestoneData;
    }

    public int GetRequirementValue(EMilestoneType aMilestoneType)
    {
        // Scans the list in order and returns the value of the first requirement for that
        // milestone type, or -1 if there is none.
        foreach (TM_MilestoneRequirement requirement in m_Requirements)
        {
            if (requirement.MilestoneType == aMilestoneType)
                return requirement.RequirementValue;
        }
        return -1;
    }
}
