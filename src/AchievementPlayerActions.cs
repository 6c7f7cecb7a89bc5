/*
 * Fills a row of Image slots with the sprites of purchased achievements of one kind, T, which
 * subclasses choose. Awake caches the sprite data set for the current board type and subscribes to
 * the subclass's purchase event, and OnDestroy unsubscribes. ResetAchievementsFromGameData
 * rebuilds the row from saved game data, and each later purchase event fills the next slot. Both
 * paths share AchievementsPurchasedIndex as the cursor into AchievementsPurchased, so the list
 * needs at least as many slots as achievements shown.
 */
using DG.Tweening;
using LorvaTor;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public abstract class HUD_PurchasedAchievements<T> : MonoBehaviour where T : struct
{
    public List<Image> AchievementsPurchased;
    /// <summary>
    /// Sprite entries for the board type read in Awake. Every lookup scans it for the first entry
    /// whose Value equals the achievement.
    /// </summary>
    private IEnumerable<TM_AchievementDataInfo_UI<T>> achievementDataSet;

    /// <summary>
    /// Next slot to fill. ResetAchievementsFromGameData resets it to zero, and only
    /// ShowAchievementSprite advances it.
    /// </summary>
    private int AchievementsPurchasedIndex;

    protected abstract IEnumerable<TM_AchievementDataInfo_UI<T>> GetAchievementDataSet(EBoardType boardType);
    protected abstract void AttachListener();
    protected abstract void DetachListener();
    protected abstract Eppy.TupleLH<T, int>[] GetAchievementsData();

    #region MonoBehaviour
    private void Awake()
    {
        achievementDataSet = GetAchievementDataSet(MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType);

        AttachListener();
    }

    private void OnDestroy()
    {
        DetachListener();
    }
    #endregion

    public void ResetAchievementsFromGameData()
    {
        var achievementDataToUpdate = GetAchievementsData();

        // Filling starts from slot zero. For example, two matched entries fill slots 0 and 1 and
        // leave the cursor at 2 for the next purchase event.
        AchievementsPurchasedIndex = 0;
        int achievementIndex = 0;
        foreach (var achievement in achievementDataToUpdate)
        {
            if (achievement != null)
            {
                var currAchievementSpriteDataInfo = achievementDataSet.FirstOrDefault(x => x.Value.Equals(achievement.Item1));
                // An entry with no matching sprite is skipped without taking a slot.
                if (currAchievementSpriteDataInfo != null)
                {
                    ShowAchievementSprite(currAchievementSpriteDataInfo.Sprite, achievement.Item2);
                    achievementIndex++;
                }
            }
            else
            {
                // Null entries hide a slot instead of showing a sprite.
                AchievementsPurchased[achievementIndex].gameObject.SetActive(false);
                achievementIndex++;
            }
        }
    }

    protected void OnAchievementPurchased(T aType, int aPlayerId)
    {
        var achievementWithSprite = achievementDataSet.FirstOrDefault(x => x.Value.Equals(aType));

        ShowAchievementSprite(achievementWithSprite.Sprite, aPlayerId);
    }

    protected void ShowAchievementSprite(Sprite sprite, int aPlayerId)
    {
        // Indexing past the end of AchievementsPurchased throws, so the cursor must stay below its
        // count.
        var target = AchievementsPurchased[AchievementsPurchasedIndex];

        target.sprite = sprite;

        target.gameObject.SetActive(true);
        AchievementsPurchasedIndex++;
    }
}




/// <summary>
/// Award row. Its sprites come from the board's AwardDataInfo, its purchases from
/// AwardPlayerAction's event, and its saved state from AwardsData.
/// </summary>
public class HUD_PurchasedAwards : HUD_PurchasedAchievements<EAwardType>
{
    protected override IEnumerable<TM_AchievementDataInfo_UI<EAwardType>> GetAchievementDataSet(EBoardType boardType)
    {
        return MonoSingleton<GameManager>.Instance.DataSet.GetAchievementsDataInfoUI(boardType).AwardDataInfo.OfType<TM_AchievementDataInfo_UI<EAwardType>>();
    }

    protected override void AttachListener()
    {
        AwardPlayerAction.OnAchievementPurchased += OnAchievementPurchased;
    }

    protected override void DetachListener()
    {
        AwardPlayerAction.OnAchievementPurchased -= OnAchievementPurchased;
    }

    protected override Eppy.TupleLH<EAwardType, int>[] GetAchievementsData()
    {
        return MonoSingleton<GameManager>.Instance.Game.GameData.AwardsData.GetAchievements();
    }
}



/// <summary>
/// Milestone row, wired the same way through MilestoneDataInfo, MilestonePlayerAction and
/// MilestonesData.
/// </summary>
public class HUD_PurchasedMilestones : HUD_PurchasedAchievements<EMilestoneType>
{
    protected override IEnumerable<TM_AchievementDataInfo_UI<EMilestoneType>> GetAchievementDataSet(EBoardType boardType)
    {
        return MonoSingleton<GameManager>.Instance.DataSet.GetAchievementsDataInfoUI(boardType).MilestoneDataInfo.OfType<TM_AchievementDataInfo_UI<EMilestoneType>>();
    }

    protected override void AttachListener()
    {
        MilestonePlayerAction.OnAchievementPurchased += OnAchievementPurchased;
    }

    protected override void DetachListener()
    {
        MilestonePlayerAction.OnAchievementPurchased -= OnAchievementPurchased;
    }

    protected override Eppy.TupleLH<EMilestoneType, int>[] GetAchievementsData()
    {
        return MonoSingleton<GameManager>.Instance.Game.GameData.MilestonesData.GetAchievements();
    }
}
