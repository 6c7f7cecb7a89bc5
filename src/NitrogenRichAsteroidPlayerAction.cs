/*
 * Card action with one child: plant production rises by 1, or by 4 when the player has at least 3
 * plant tags. The parent itself applies nothing and completes at once.
 */
using System;
using RentaBex.WelviNor.Game.Domain;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;

public class NitrogenRichAsteroidPlayerAction : PlayerAction
{
	public NitrogenRichAsteroidPlayerAction(int aPlayerID) : base(aPlayerID)
	{
		// The arguments are the resource, a production flag, the tag type, 3 tags needed, a
		// default of 1 and a conditional amount of 4.
		this.AddChildAction(new IncreaseResourceByTagConditionPlayerAction(aPlayerID, EResourceType.Plant, true, ETagType.Plant, 3, 1, 4));
	}

	protected override bool EvaluateCanPlayActionSpecific()
	{
		return true;
	}

	public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
	{
		return false;
	}

	protected override float EvaluateAICostSpecific()
	{
		return 0f;
	}

	public override float EvaluateAIValueSpecific()
	{
		return 0f;
	}

	public override GameActionEvent CreateActionEventSpecific()
	{
		return new GameActionEvent(this.PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, 28);
	}

	public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
	{
		if (aCallback != null)
		{
			aCallback();
		}
	}
}
