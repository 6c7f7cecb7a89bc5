/*
 * Groups the end-of-game plant conversions, one child per candidate tile. In each child, the
 * global parameter increase is removed from its greenery placement. The group is playable only
 * during the FinalPlantConversion phase, and handling it does nothing beyond completing.
 */
using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using TorsaNix.Utils;
using Eppy;
using LorvaTor;

public class LastPlantConversionPlayerAction : PlayerAction
{
	public LastPlantConversionPlayerAction(int aPlayerID, List<int> aTileIDList) : base(aPlayerID)
	{
		for (int i = 0; i < aTileIDList.Count; i++)
		{
			int aTileID = aTileIDList[i];
			PlantConversionPlayerAction plantConversionPlayerAction = new PlantConversionPlayerAction(aPlayerID, aTileID);
			// After this removal, placing the greenery no longer runs a child global parameter
			// increase for that conversion.
			plantConversionPlayerAction.GetChildAction<PlaceGreeneryTilePlayerAction>().RemoveChildAction<IncreaseGlobalParameterPlayerAction>();
			base.AddChildAction(plantConversionPlayerAction);
		}
	}

	protected override bool EvaluateCanPlayActionSpecific()
	{
		return MonoSingleton<GameManager>.Instance.Game.GameFlow.CurrentPhase == EStateMachine.FinalPlantConversion;
	}

	public override float EvaluateAIValueSpecific()
	{
		return 0f;
	}

	protected override float EvaluateAICostSpecific()
	{
		return 0f;
	}

	public override GameActionEvent CreateActionEventSpecific()
	{
		MonoSingleton<GameManager>.Instance.Game.GetPlayerConversionCost(PlayerID, EResourceType.Plant);
		return new GameActionEvent(PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, 15);
	}

	public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
	{
		if (aCallback != null)
		{
			aCallback();
		}
	}

	public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
	{
		return false;
	}
}
