/*
 * Adds a fixed number of victory points to the victory point bank of the event's player, then
 * completes at once.
 */
using System;
using RentaBex.WelviNor.Game.Domain;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using TorsaNix.Utils;
using Eppy;
using LorvaTor;
using LorvaTor.Audio;
using UnityEngine;

public class IncreaseVictoryPointPlayerAction : PlayerAction
{
	private int IncreaseAmount
	{
		get
		{
			EQuantityCalculatorType quantityCalculatorType = this.m_QuantityCalculatorType;
			// Only the Static calculator type returns the stored amount; any other value of
			// m_QuantityCalculatorType yields 0.
			if (quantityCalculatorType == EQuantityCalculatorType.Static)
			{
				return this.m_IncreaseAmount;
			}
			return 0;
		}
		set
		{
			this.m_IncreaseAmount = value;
		}
	}

	public IncreaseVictoryPointPlayerAction(int aPlayerID, int aVPIncreaseAmount) : base(aPlayerID)
	{
		// This is the only constructor, and it assigns no calculator type, so
		// m_QuantityCalculatorType keeps its default value.
		this.IncreaseAmount = aVPIncreaseAmount;
	}

	protected override bool EvaluateCanPlayActionSpecific()
	{
		return true;
	}

	protected override float EvaluateAICostSpecific()
	{
		return 0f;
	}

	public override float EvaluateAIValueSpecific()
	{
		// Reads m_IncreaseAmount directly instead of going through the IncreaseAmount property and
		// its calculator type check.
		return (float)this.m_IncreaseAmount * this.m_PlayerDynamicValues.VictoryPointValue;
	}

	public override GameActionEvent CreateActionEventSpecific()
	{
		return new GameActionEvent(base.PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, 9)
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
		// The amount comes from this action's property, not from the event's Quantity.
		MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID).VictoryPointBank.IncreaseVictoryPoints(this.IncreaseAmount);
		if (aCallback != null)
		{
			aCallback();
		}
	}

	private EQuantityCalculatorType m_QuantityCalculatorType;

	private ETagType m_Tags;

	private ECardTarget m_CardTarget;

	private int m_AmountPerTag;

	private int m_IncreaseAmount;
}
