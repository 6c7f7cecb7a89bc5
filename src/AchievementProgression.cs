/*
 * Serializable save record for one achievement, keyed by its EAchievementList id; the constructor
 * starts each record inactive with a progression value of zero.
 */
using System;
using LorvaTor.SaveModule;
using UnityEngine;

[Serializable]
public class AchievementProgression : BaseSave
{
    [Tooltip("Unique id.")]
    public EAchievementList AchievementID;
    [Tooltip("Is the achivement complete.")]
    public bool AchievementActivated;
    [Tooltip("Achievement's current progression.")]
    public int AchievementProgressionValue;

    public AchievementProgression(EAchievementList aID)
    {
        AchievementID = aID;
        AchievementActivated = false;
        AchievementProgressionValue = 0;
    }

}
