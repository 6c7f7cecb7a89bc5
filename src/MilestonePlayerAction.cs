using System;
using RentaBex.WelviNor.Game.Domain;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using TorsaNix.Utils;
using DG.Tweening;
using Eppy;
using LorvaTor;
using LorvaTor.Authentication;
using LorvaTor.Localization;

public class MilestonePlayerAction : PlayerAction
{
	public EMilestoneType MilestoneType { get; private set; }

	public static void TriggerOnAchievementPurchased(EMilestoneType aType, int aPlayerID)
	{
		if (MilestonePlayerAction.OnAchievementPurchased != null)
		{
			MilestonePlayerAction.OnAchievementPurchased(aType, aPlayerID);
		}
	}

	public MilestonePlayerAction(int aPlayerID, EMilestoneType aMilestoneType) : base(aPlayerID)
	{
		this.MilestoneType = aMilestoneType;
	}

	protected override bool EvaluateCanPlayActionSpecific()
	{
		// Blocked during the tutorial, after the milestone is claimed, or when the requirements
		// are not met.
		return !TM_TutorialManager.Instance.IsTutorialActive() && !this.IsPurchased() && this.AreRequirementsMetForPlayer(this.PlayerID);
	}

	private bool IsPurchased()
	{
		foreach (TupleLH<EMilestoneType, int> tupleLH in MonoSingleton<GameManager>.Instance.Game.GameData.MilestonesData.GetAchievements())
		{
			if (!(tupleLH == null) && tupleLH.Item1 == this.MilestoneType)
			{
				return true;
			}
		}
		return false;
	}

	private bool AreRequirementsMetForPlayer(int aPlayerLocalID)
	{
		TM_PlayerBoardData playerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerLocalID);
		// Affordability is checked against the first cost entry only, in mega credits alone; heat
		// is not counted here.
		return MonoSingleton<GameManager>.Instance.Game.GameData.MilestonesData.AvailableNumberOfAchievements() > 0 && MonoSingleton<GameManager>.Instance.DataSet.GetAchievementsDataInfo(MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType).MilestoneCosts[0] <= playerBoardData.ResourceBank[EResourceType.MegaCredit].Quantity && AchievementHandler.HasRequirement(EActionType.Milestone, (int)this.MilestoneType, aPlayerLocalID);
	}

	public override float EvaluateAIValueSpecific()
	{
		float num = (float)MonoSingleton<GameManager>.Instance.DataSet.GetAchievementsDataInfo(MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType).MilestoneScoreValue * this.m_PlayerDynamicValues.VictoryPointValue;
		// Urgency grows as fewer claims remain. For example, with 1 left the weight is (3 - 1) =
		// 2.
		num += (float)(3 - MonoSingleton<GameManager>.Instance.Game.GameData.MilestonesData.AvailableNumberOfAchievements()) * this.m_PlayerDynamicValues.MilestonesPurchasedUrgency;
		if (MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(this.PlayerID).AIAgent.AILevel >= EAILevel.Hard)
		{
			int num2 = 0;
			foreach (int num3 in MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayersLocalIDs())
			{
				if (num3 != this.PlayerID && this.AreRequirementsMetForPlayer(num3))
				{
					num2++;
				}
			}
			// Hard and higher AI levels add one point for each opponent that could also claim this
			// milestone.
			num += (float)num2 + this.m_PlayerDynamicValues.MilestoneCompetition;
		}
		return num;
	}

	protected override float EvaluateAICostSpecific()
	{
		return (float)MonoSingleton<GameManager>.Instance.DataSet.GetAchievementsDataInfo(MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType).MilestoneCosts[0] * this.m_PlayerDynamicValues.GetResourceValueByType(EResourceType.MegaCredit, false);
	}

	public override GameActionEvent CreateActionEventSpecific()
	{
		return new GameActionEvent(this.PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, 2)
		{
			Achievement = new AchievementEventParam(2, (int)this.MilestoneType)
		};
	}

	public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
	{
		return false;
	}

	public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
	{
		base.AsmoLogInfoAction(AsmoLogger.Severity.Info, "Unlock milestone ");
		// The number of bits set in the purchase mask gives the count already claimed, which
		// selects the current cost tier.
		int binaryValueAmount = BitMaskHelper.GetBinaryValueAmount(MonoSingleton<GameManager>.Instance.Game.GameData.MilestonesData.PurchasedAchievements);
		int num = MonoSingleton<GameManager>.Instance.DataSet.GetAchievementsDataInfo(MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType).MilestoneCosts[binaryValueAmount];
		Sequence sequence = null;
		if (!MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame)
		{
			sequence = DOTween.Sequence();
		}
		TM_PlayerBoardData playerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);
		if (aGameActionEvent.ResourcesToSpend.Count > 0)
		{
			int resourceToSpend = aGameActionEvent.GetResourceToSpend(EResourceType.Heat, false);
			if (resourceToSpend > 0)
			{
				// Heat spent is converted at the dataset rate and lowers the mega-credit charge.
				// For example, 2 heat at rate 2 takes 4 off the cost.
				num -= resourceToSpend * MonoSingleton<GameManager>.Instance.DataSet.ConversionDataSet.HeatToMegaCredit;
			}
			TM_PlayerProductionResourceData tm_PlayerProductionResourceData = playerBoardData.ResourceBank[EResourceType.Heat];
			tm_PlayerProductionResourceData.IncrementQuantityValue(-resourceToSpend);
			if (sequence != null && resourceToSpend > 0)
			{
				if (MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.IsCurrentlyDisplayingPlayer(this.PlayerID))
				{
					sequence.Append(MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.GetResourceAnimationSequence(EResourceType.Heat, false, tm_PlayerProductionResourceData.Quantity, -resourceToSpend));
				}
				sequence.Append(MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(this.PlayerID, EResourceType.Heat, false, -resourceToSpend));
			}
		}
		TM_PlayerProductionResourceData tm_PlayerProductionResourceData2 = playerBoardData.ResourceBank[EResourceType.MegaCredit];
		// Whatever cost remains after heat is charged in mega credits.
		tm_PlayerProductionResourceData2.IncrementQuantityValue(-num);
		if (num != 0 && sequence != null)
		{
			if (MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.IsCurrentlyDisplayingPlayer(this.PlayerID))
			{
				sequence.Append(MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.GetResourceAnimationSequence(EResourceType.MegaCredit, false, tm_PlayerProductionResourceData2.Quantity, -num));
			}
			sequence.Append(MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(this.PlayerID, EResourceType.MegaCredit, false, -num));
		}
		// The purchase is recorded before the callback, so listeners and later checks see the
		// milestone as claimed.
		MonoSingleton<GameManager>.Instance.Game.GameData.MilestonesData.PurchaseAchievement((EMilestoneType)aGameActionEvent.Achievement.AchievementType, aGameActionEvent.PlayerLocalID);
		MilestonePlayerAction.TriggerOnAchievementPurchased((EMilestoneType)aGameActionEvent.Achievement.AchievementType, aGameActionEvent.PlayerLocalID);
		// With animation, the callback runs only after the tween sequence finishes.
		if (sequence != null)
		{
			sequence.AppendCallback(delegate()
			{
				if (aCallback != null)
				{
					aCallback();
				}
			});
			return;
		}
		if (aCallback != null)
		{
			aCallback();
		}
	}

	public override string GetPlayerLogString(GameActionEvent aActionEvent)
	{
		return AchievementUtility.GetMilestoneLocalizedName((EMilestoneType)aActionEvent.Achievement.AchievementType) + " (" + AchievementUtility.GetMilestoneLogLocalizedName() + ")";
	}

	public override string GetActionNameInfo()
	{
		return string.Concat(new object[]
		{
			"(",
			this.ActionID,
			") Milestone Action: ",
			this.MilestoneType.ToString()
		});
	}

	public static Action<EMilestoneType, int> OnAchievementPurchased;
}
