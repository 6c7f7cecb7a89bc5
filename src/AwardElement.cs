/*
 * Award row that reports the award action and the unflagged award id, reads award progress,
 * purchase count, costs and availability from the game's award data, and fills in the award's name
 * and sprite on each update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eppy;
using LorvaTor;
using TMPro;
using UnityEngine;

public class AwardElement : AchievementElementBase
{
	[Header("Element Type")]
	public EAwardType AwardType;

	protected override EActionType GetActionType()
	{
		return EActionType.Award;
	}

	protected override int GetElementType()
	{
		return (int)AchievementUtility.UnflaggedAwardType(AwardType);
	}

	protected override IEnumerable<TupleLH<int, int>> GetAchievements()
	{
		// Skips null entries and turns each award enum into an int, giving id and value pairs.
		return GameManager.Instance.Game.GameData.AwardsData.GetAchievements().Where(achievement => achievement != null).Select(achievement => new TupleLH<int, int>((int)achievement.Item1, achievement.Item2));
	}

	protected override int GetPurchasedAmount()
	{
		return GameManager.Instance.Game.GameData.AwardsData.PurchasedAchievements;
	}

	protected override List<int> GetCostList()
	{
		return GameManager.Instance.DataSet.GetCurrentAchievementsDataInfo().AwardCosts;
	}

	protected override int GetPurchasedAchievement()
	{
		return GameManager.Instance.Game.GameData.AwardsData.PurchasedAchievements;
	}

	protected override bool HasAvailableAchievements()
	{
		return GameManager.Instance.Game.GameData.AwardsData.AvailableNumberOfAchievements() > 0;
	}

	public override void UpdateElement()
	{
		base.UpdateElement();
		UpdateRequirements();
	}

	private void UpdateRequirements()
	{
		AchievementName.text = AchievementUtility.GetAwardLocalizedName(AwardType);
		// Takes the first UI entry whose flag is contained in AwardType.
		AchievementImage.sprite = GameManager.Instance.DataSet.GetCurrentAchievementsDataInfoUI().AwardDataInfo.Find((x) => AwardType.HasFlag(x.Value)).Sprite;
	}
}
