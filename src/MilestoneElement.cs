/*
 * Milestone row that reports the milestone action and unflagged milestone id, reads progress,
 * purchase count and availability from the game's milestone data, and takes costs from the current
 * board type's data. Each update also shows the milestone's name, requirement value and sprite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eppy;
using LorvaTor;
using TMPro;
using UnityEngine;

public class MilestoneElement : AchievementElementBase
{
	[Header("Element Type")]
	public EMilestoneType MilestoneType;

	[Header("Requirement Text")]
	[SerializeField]
	private TextMeshProUGUI RequirementText;

	protected override EActionType GetActionType()
	{
		return EActionType.Milestone;
	}

	protected override int GetElementType()
	{
		return (int)AchievementUtility.UnflaggedMilestoneType(MilestoneType);
	}

	protected override IEnumerable<TupleLH<int, int>> GetAchievements()
	{
		return GameManager.Instance.Game.GameData.MilestonesData.GetAchievements().Where(achievement => achievement != null).Select(achievement => new TupleLH<int, int>((int)achievement.Item1, achievement.Item2));
	}

	protected override int GetPurchasedAmount()
	{
		return GameManager.Instance.Game.GameData.MilestonesData.PurchasedAchievements;
	}

	protected override List<int> GetCostList()
	{
		// Costs are looked up by the current board type, giving board-specific milestone prices.
		return GameManager.Instance.DataSet.GetAchievementsDataInfo(GameManager.Instance.Game.GameData.BoardData.BoardType).MilestoneCosts;
	}

	protected override int GetPurchasedAchievement()
	{
		return GameManager.Instance.Game.GameData.MilestonesData.PurchasedAchievements;
	}

	protected override bool HasAvailableAchievements()
	{
		return GameManager.Instance.Game.GameData.MilestonesData.AvailableNumberOfAchievements() > 0;
	}

	public override void UpdateElement()
	{
		base.UpdateElement();
		UpdateRequirements();
	}

	private void UpdateRequirements()
	{
		// Takes the first requirement whose milestone flag is contained in MilestoneType; its
		// RequirementValue is shown as the target.
		TM_MilestoneRequirement milestoneRequirement = GameManager.Instance.DataSet.GetAchievementsDataInfo(GameManager.Instance.Game.GameData.BoardData.BoardType).MilestonesRequirements.Find((r) => MilestoneType.HasFlag(r.MilestoneType));

		AchievementName.text = AchievementUtility.GetMilestoneLocalizedName(MilestoneType);
		RequirementText.text = milestoneRequirement.RequirementValue.ToString();
		// Takes the first sprite entry whose flag is contained in MilestoneType.
		AchievementImage.sprite = GameManager.Instance.DataSet.GetCurrentAchievementsDataInfoUI().MilestoneDataInfo.Find((x) => MilestoneType.HasFlag(x.Value)).Sprite;
	}
}
