/*
 * Turns a player's plants into a greenery tile placement. Both constructors pass the plant
 * conversion quantity from the conversion data set to the base class and attach a child greenery
 * placement action, the second one pinned to a tile. The playability check compares plants in the
 * evaluable game data copy with that quantity less the player's plant conversion discount.
 * Handling the event removes the game's conversion cost from the live plant bank, plays HUD
 * animations, then raises the static OnPlantConversionDone notification and the callback; during a
 * game reload the animations and notification are skipped.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using DG.Tweening;
using LorvaTor;
public class PlantConversionPlayerAction : ConvertResourcePlayerAction
{
	public static Action<int> OnPlantConversionDone;

	public PlantConversionPlayerAction(int aPlayerID)
		: base(aPlayerID, 0, EResourceType.Plant, EResourceType.None, false, false, MonoSingleton<GameManager>.Instance.DataSet.ConversionDataSet.GetConversionQuantityByResourceType(EResourceType.Plant))
	{
		// AddChildAction makes this action the child's parent and gives the child its index in
		// ChildActions as ActionID. Since IsMandatory defaults to true, this action is only
		// playable when the greenery placement is.
		AddChildAction(new PlaceGreeneryTilePlayerAction(base.PlayerID));
	}

	public PlantConversionPlayerAction(int aPlayerID, int aTileID)
		: base(aPlayerID, 0, EResourceType.Plant, EResourceType.None, false, false, MonoSingleton<GameManager>.Instance.DataSet.ConversionDataSet.GetConversionQuantityByResourceType(EResourceType.Plant))
	{
		AddChildAction(new PlaceGreeneryTilePlayerAction(base.PlayerID, aTileID));
	}

	protected override bool EvaluateCanPlayActionSpecific()
	{
		TM_PlayerBoardData playerBoardData = GetEvaluableGameData().GetPlayerBoardData(base.PlayerID);
		// For example, a conversion quantity of 8 with a discount of 1 needs 7 plants.
		int num = m_ConvertQuantity - playerBoardData.PassiveValues.GetConversionDiscount(EResourceType.Plant);
		// Reads the root action's cached copy of game data, not the live state.
		return playerBoardData.ResourceBank[EResourceType.Plant].Quantity >= num;
	}

	public override float EvaluateAIValueSpecific()
	{
		return m_PlayerDynamicValues.PlantConvertionBaseValue;
	}

	public override string GetPlayerLogString(GameActionEvent aActionEvent)
	{
		return ConversionUtility.GetPlantConversionLogLocalizedText();
	}

	public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
	{
		AsmoLogInfoAction(TorsaNix.Utils.AsmoLogger.Severity.Info, "Player " + aGameActionEvent.PlayerLocalID + " convert plants");
		TM_PlayerBoardData playerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);
		EResourceType resourceType = EResourceType.Plant;
		// The amount removed is the game's per-player conversion cost, applied to the live game
		// data rather than to the evaluable copy.
		int playerConversionCost = MonoSingleton<GameManager>.Instance.Game.GetPlayerConversionCost(aGameActionEvent.PlayerLocalID, resourceType);
		TM_PlayerProductionResourceData plantResourceData = playerBoardData.ResourceBank[resourceType];
		plantResourceData.IncrementQuantityValue(-playerConversionCost);
		// On reload the quantity change is kept, but no animation runs and OnPlantConversionDone
		// is not raised.
		if (MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame)
		{
			aCallback?.Invoke();
			return;
		}
		Sequence sequence = DOTween.Sequence();
		// The tray animation is only added when the tray shows this player, and it receives the
		// quantity after the decrement. The tabs animation is always added.
		if (MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.IsCurrentlyDisplayingPlayer(base.PlayerID))
		{
			sequence.Append(MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.GetResourceAnimationSequence(resourceType, false, plantResourceData.Quantity, -playerConversionCost));
		}
		sequence.Append(MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(base.PlayerID, resourceType, false, -playerConversionCost));
		// Appended last, so subscribers and the caller run only after both animations have
		// finished.
		sequence.AppendCallback(delegate
		{
			TriggerOnPlantConversionDone(aGameActionEvent.PlayerLocalID);
			aCallback?.Invoke();
		});
	}

	public static void TriggerOnPlantConversionDone(int aPlayerLocalID)
	{
		OnPlantConversionDone?.Invoke(aPlayerLocalID);
	}
}
