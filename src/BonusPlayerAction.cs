/*
 * Grants a bonus to a player when a global parameter crosses a trigger value. The constructor
 * chooses one child action by bonus type: an optional ocean tile placement, a one-step temperature
 * increase, or one heat resource. The action can be played only while the parameter is still below
 * the trigger and the planned increase would reach it. Only the water tile bonus asks for input;
 * it shows a confirmation popup and then defers to the ocean tile child.
 */
using System;
using System.Diagnostics;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using UnityEngine;

[DebuggerDisplay("Player [{PlayerID}] | Bonus [{BonusType}] type [{GlobalParameter}] - trigger [{GlobalParameterTriggerValue}]")]
public class BonusPlayerAction : PlayerAction
{
	public BonusPlayerAction(int aPlayerID, TM_GlobalResourceBonus aBonus, EGlobalParameter aGlobalParameterType, int aIncreaseTime) : base(aPlayerID)
	{
		this.BonusType = aBonus.BonusType;
		this.GlobalParameter = aGlobalParameterType;
		this.GlobalParameterTriggerValue = aBonus.ResourceValue;
		this.GlobalParameterIncreaseTime = aIncreaseTime;
		// Any other bonus type adds no child action.
		switch (this.BonusType)
		{
		case EBonusType.WaterTile:
			this.m_PlaceOceanTileAction = new PlaceOceanTilePlayerAction(this.PlayerID);
			this.m_PlaceOceanTileAction.IsMandatory = false;
			base.AddChildAction(this.m_PlaceOceanTileAction);
			break;
		case EBonusType.Temperature:
			base.AddChildAction(new IncreaseGlobalParameterPlayerAction(this.PlayerID, EGlobalParameter.TemperatureLevel, 1));
			break;
		case EBonusType.Heat:
			base.AddChildAction(new IncreaseResourcePlayerAction(this.PlayerID, EResourceType.Heat, true, 1));
			break;
		}
		this.IsMandatory = false;
	}

	public EBonusType BonusType { get; private set; }

	public EGlobalParameter GlobalParameter { get; private set; }

	public int GlobalParameterTriggerValue { get; private set; }

	public int GlobalParameterIncreaseTime { get; private set; }

	protected override bool EvaluateCanPlayActionSpecific()
	{
		TM_GlobalParameterData globalParameterData = this.GetEvaluableGameData(false).GetGlobalParameterData(this.GlobalParameter);
		// With multiplier 2 and increase time 3, num is 6; a value of 4 against a trigger of 8
		// gives 10 >= 8 and 4 < 8, so the bonus fires, while a value already at 8 fails the second
		// test.
		int num = globalParameterData.IncreaseMultiplier * this.GlobalParameterIncreaseTime;
		return globalParameterData.Value + num >= this.GlobalParameterTriggerValue && globalParameterData.Value < this.GlobalParameterTriggerValue;
	}

	/// <summary>
	/// The AI gives this action zero cost and zero value.
	/// </summary>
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
		return new GameActionEvent(this.PlayerID, GameManager.Instance.Game.GameInfo.UserAllowedToPlayLocalID, 13);
	}

	public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
	{
		if (this.BonusType != EBonusType.WaterTile)
		{
			return false;
		}
		// AI-controlled players never need input here.
		if (GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(aGameActionEvent.PlayerLocalID).PlayingAgent is TM_AIAgent)
		{
			return false;
		}
		// The child's sub-event is matched by its action ID inside the received event.
		string childGameActionID = this.m_PlaceOceanTileAction.GetActionEvent().GameActionID;
		return this.m_PlaceOceanTileAction.RequireInputToCompleteAction(aGameActionEvent.SubActionEvents.Find((GameActionEvent actionEvent) => actionEvent.GameActionID == childGameActionID));
	}

	public override void AskUserForInput(Action aCallback)
	{
		// When a game is reloading, the callback runs at once and no popup is shown.
		if (GameManager.Instance.Game.GameFlow.IsReloadingGame)
		{
			aCallback.Invoke();
			return;
		}
		GenericPopupInfo aInfo = new GenericPopupInfo
		{
			OkButtonCallback = aCallback,
			Sprite = GameManager.Instance.DataSet.ScreenResourceDataSet.GetTileIconByTileType(EGridTileType.Ocean)
		};
		GenericPopup.Show(EGenericPopupPreset.YesOnly, LocalizationInterface.GetLocalizedText("Menus/Confirm"), LocalizationInterface.GetLocalizedText("GameMessage/BonusWaterTile"), aInfo);
	}

	public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
	{
		if (aCallback != null)
		{
			aCallback();
		}
	}

	/// <summary>
	/// Assigned only for the WaterTile bonus and read only after that bonus type is checked.
	/// </summary>
	private PlaceOceanTilePlayerAction m_PlaceOceanTileAction;

	private bool m_isPlayed;
}
