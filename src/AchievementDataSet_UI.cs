using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

using UnityEngine;
using Object = UnityEngine.Object;

using LorvaTor;
using LorvaTor.Localization;

/// <summary>
/// Utility class to access Achievement names and sprites.
/// </summary>
public static class AchievementUtility
{
    /// <summary>
    /// Returns the localized name associated to a Milestone.
    /// This works for flagged and unflagged Milestone.
    /// </summary>
    public static string GetMilestoneLocalizedName(EMilestoneType eMilestoneType)
    {
        // The key is built from the lowercase enum name, so renaming an enum member breaks the
        // localization lookup.
        return LocalizationInterface.GetLocalizedText("Board/ms_" + UnflaggedMilestoneType(eMilestoneType).ToString().ToLower() + "_title");
    }

    /// <summary>
    /// Returns the localized name associated to a Award.
    /// This works for flagged and unflagged Award.
    /// </summary>
    public static string GetAwardLocalizedName(EAwardType aAwardType)
    {
        return LocalizationInterface.GetLocalizedText("Board/award_" + UnflaggedAwardType(aAwardType).ToString().ToLower() + "_title");
    }

    /// <summary>
    /// Returns the localized name of the Milestone log prefix.
    /// </summary>
    public static string GetMilestoneLogLocalizedName()
    {
        return LocalizationInterface.GetLocalizedText("Log/Milestone");
    }

    /// <summary>
    /// Returns the localized name of the Award log prefix.
    /// </summary>
    public static string GetAwardLogLocalizedName()
    {
        return LocalizationInterface.GetLocalizedText("Log/Award");
    }

    /// <summary>
    /// Returns the unflagged type of a Award.
    /// </summary>
    public static EAwardType UnflaggedAwardType(EAwardType flaggedAward)
    {
        // Needs a running game, because the board type is read from GameManager.Instance.Game. If
        // no entry's flag is set, Find returns null and .Value throws.
        return GameManager.Instance.DataSet.GetAchievementsDataInfoUI(GameManager.Instance.Game.GameData.BoardData.BoardType)
            .AwardDataInfo.Find(x => flaggedAward.HasFlag(x.Value)).Value;
    }

    /// <summary>
    /// Returns the unflagged type of a Milestone.
    /// </summary>
    public static EMilestoneType UnflaggedMilestoneType(EMilestoneType flaggedMilestone)
    {
        return GameManager.Instance.DataSet.GetAchievementsDataInfoUI(GameManager.Instance.Game.GameData.BoardData.BoardType)
            .MilestoneDataInfo.Find(x => flaggedMilestone.HasFlag(x.Value)).Value;
    }

    /// <summary>
    /// Returns all Award types.
    /// </summary>
    public static List<EAwardType> AllAwardTypes()
    {
        return ((EAwardType[])Enum.GetValues(typeof(EAwardType))).ToList();
    }

    /// <summary>
    /// Returns all Milestone types.
    /// </summary>
    public static List<EMilestoneType> AllMilestoneTypes()
    {
        return ((EMilestoneType[])Enum.GetValues(typeof(EMilestoneType))).ToList();
    }

    /// <summary>
    /// Returns all Award types from a Board.
    /// </summary>
    public static List<EAwardType> AwardTypesByBoardType(EBoardType eBoardType)
    {
        var boardAttribute = BoardDataUtils.BoardTypeAttribute(eBoardType);

        // Picks enum fields tagged with the board's attribute; GetFields also returns the enum's
        // instance field value__, which has no such attribute and so is filtered out.
        return typeof(EAwardType).GetFields()
            .Where(field => field.GetCustomAttributes(boardAttribute, false).Any())
            .Select(field => (EAwardType)field.GetRawConstantValue()).ToList();
    }

    /// <summary>
    /// Returns all Milestone types from a Board.
    /// </summary>
    public static List<EMilestoneType> MilestoneTypesByBoardType(EBoardType eBoardType)
    {
        var boardAttribute = BoardDataUtils.BoardTypeAttribute(eBoardType);

        return typeof(EMilestoneType).GetFields()
            .Where(field => field.GetCustomAttributes(boardAttribute, false).Any())
            .Select(field => (EMilestoneType)field.GetRawConstantValue()).ToList();
    }
}

/// <summary>
/// Scriptable holding all declared achievements information in the project and their sprite.
/// </summary>
public class TM_AchievementDataSet_UI : ScriptableObject
{
    public List<TM_MilestoneDataInfo_UI> MilestoneDataInfo = new List<TM_MilestoneDataInfo_UI>();
    public List<TM_AwardDataInfo_UI> AwardDataInfo = new List<TM_AwardDataInfo_UI>();
}

[Serializable]
public class TM_AchievementDataInfo_UI<T> where T : struct
{
    public T Value;
    public Sprite Sprite;
}

[Serializable]
public class TM_MilestoneDataInfo_UI : TM_AchievementDataInfo_UI<EMilestoneType> { }

[Serializable]
public class TM_AwardDataInfo_UI : TM_AchievementDataInfo_UI<EAwardType> { }
