/*
 * Serializable achievement configuration: cost lists and score values for awards and milestones,
 * plus a list pairing each milestone type with the value it requires.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TM_AchievementDataInfo
{
    public List<int> AwardCosts = new List<int>();
    public int FirstAwardScoreValue;
    public int SecondAwardScoreValue;
    public List<int> MilestoneCosts = new List<int>();
    public int MilestoneScoreValue;

    public List<TM_MilestoneRequirement> MilestonesRequirements = new List<TM_MilestoneRequirement>();
}

[System.Serializable]
public class TM_MilestoneRequirement
{
    public EMilestoneType MilestoneType;
    public int RequirementValue;
}
