/*
 * Raises the player's terraforming rating either by a fixed amount or by an amount per counted
 * tag, depending on which constructor was used. The action event records the amount. Handling
 * recomputes the amount, applies it to the event player's board, and animates the change with a
 * sound unless a saved game is being reloaded.
 */
using System;
using RentaBex.WelviNor.Game.Domain;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using TorsaNix.Utils;
using Eppy;
using LorvaTor;
using LorvaTor.Audio;

public class IncreaseTerraformingRatingPlayerAction : PlayerAction
{
	private int IncreaseAmount
	{
		get
		{
			EQuantityCalculatorType quantityCalculatorType = this.m_QuantityCalculatorType;
			if (quantityCalculatorType == EQuantityCalculatorType.Static)
			{
				return this.m_IncreaseAmount;
			}
			if (quantityCalculatorType != EQuantityCalculatorType.ByTag)
			{
				// Any calculator type other than Static or ByTag yields 0.
				return 0;
			}
			// For example, 3 counted tags at 2 per tag give 6. The count is taken at the moment
			// the property is read.
			return PlayerActionQuantityCalculator.CalculateQuantityByPlayerTags(this.m_CardTarget, this.m_Tags, base.PlayerID, this.m_EnabledWildTags) * this.m_AmountPerTag;
		}
		set
		{
			this.m_IncreaseAmount = value;
		}
	}

	public IncreaseTerraformingRatingPlayerAction(int aPlayerID, int aTRIncreaseAmount) : base(aPlayerID)
	{
		// The tag-based constructor never sets m_IncreaseAmount, so it stays 0 there.
		this.IncreaseAmount = aTRIncreaseAmount;
		this.m_QuantityCalculatorType = EQuantityCalculatorType.Static;
	}

	public IncreaseTerraformingRatingPlayerAction(int aPlayerID, ETagType aTags, ECardTarget aCardTarget, int aTerraRatingPerTag, bool aEnabledWildTags) : base(aPlayerID)
	{
		this.m_Tags = aTags;
		this.m_CardTarget = aCardTarget;
		this.m_AmountPerTag = aTerraRatingPerTag;
		this.m_QuantityCalculatorType = EQuantityCalculatorType.ByTag;
		this.m_EnabledWildTags = aEnabledWildTags;
	}

	protected override bool EvaluateCanPlayActionSpecific()
	{
		// A negative amount is allowed as long as the rating does not drop below zero. For
		// example, rating 2 with amount -3 makes the action unplayable.
		return this.m_PlayerBoardData.TerraformingRating + this.IncreaseAmount >= 0;
	}

	protected override float EvaluateAICostSpecific()
	{
		return 0f;
	}

	public override float EvaluateAIValueSpecific()
	{
		// The AI value scales linearly with the amount, so a negative amount gives a negative
		// value.
		return this.m_PlayerDynamicValues.TerraformingRatingValue * (float)this.IncreaseAmount;
	}

	public override GameActionEvent CreateActionEventSpecific()
	{
		return new GameActionEvent(base.PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, 8)
		{
			Quantity = this.IncreaseAmount
		};
	}

	public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
	{
		return false;
	}

	public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
	{
		TM_PlayerBoardData playerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);
		// The amount is recomputed here rather than read from the event's Quantity, so a ByTag
		// amount reflects the tags held at handling time.
		playerBoardData.IncreaseTerraformingRating(this.IncreaseAmount);
		if (!MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame)
		{
			// The callback is handed to the animation, so the action completes only when the
			// animation finishes.
			MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.TriggerAnimation(aGameActionEvent.PlayerLocalID, playerBoardData.TerraformingRating, aCallback);
			AudioInterface.PlaySound("SFX_INGAME_TRINCREASE", 1f, 0f, 0f, null);
			return;
		}
		// During a reload, the rating change is still applied but the animation and sound are
		// skipped.
		aCallback?.Invoke();
	}

	private EQuantityCalculatorType m_QuantityCalculatorType;

	private ETagType m_Tags;

	private ECardTarget m_CardTarget;

	private int m_AmountPerTag;

	private bool m_EnabledWildTags;

	private int m_IncreaseAmount;
}
