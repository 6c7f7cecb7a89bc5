/*
 * Standard project row that maps each project kind to its availability rule and its cost and base
 * cost from the player's board data. On hover it makes the HUD show the global parameter the
 * project raises.
 */
using System;
using LorvaTor;
using UnityEngine;

public class StandardProjectElement : ActionElementBase
{
	[Header("Element Type")]
	[SerializeField]
	private EStandardProject StandardProjectType;

	protected override EActionType GetActionType()
	{
		return EActionType.StandardProject;
	}

	protected override int GetElementType()
	{
		return (int)StandardProjectType;
	}

	public override void UpdateElement()
	{
		TM_GameInfo gameInfo = GameManager.Instance.Game.GameInfo;
		// BufferGas is shown only in a solo game that uses TR63; all other projects are always
		// active.
		gameObject.SetActive(StandardProjectType != EStandardProject.BufferGas || (StandardProjectType == EStandardProject.BufferGas && gameInfo.IsSoloModeGame() && gameInfo.UseTR63));

		// Visibility is set before the base update, so a hidden BufferGas row is still refreshed.
		base.UpdateElement();
	}

	protected override bool IsEnabledSpecific()
	{
		TM_Player player = GameManager.Instance.Game.GameInfo.CurrentPlayer;
		TM_GameData gameData = GameManager.Instance.Game.GameData;
		TM_PlayerBoardData playerBoardData = gameData.GetPlayerBoardData(player.LocalID);
		TM_GameBoardData boardData = gameData.BoardData;
		switch (StandardProjectType)
		{
			case EStandardProject.SellPatents:
				// Selling patents needs at least one card in hand.
				return playerBoardData.HandCards.Count > 0;
			case EStandardProject.Asteroid:
				return true;
			case EStandardProject.Aquifer:
				// Aquifer, greenery and city projects each need at least one free slot of their
				// kind on the board.
				return boardData.GetAvailableOceanSlots(false).Count > 0;
			case EStandardProject.Greenery:
				return boardData.GetAvailableGreenerySlots(player.LocalID).Count > 0;
			case EStandardProject.City:
				return boardData.GetAvailableCitySlots(player.LocalID).Count > 0;
			case EStandardProject.PowerPlant:
				return true;
			case EStandardProject.BufferGas:
				return true;
			default:
				string.Format("Unable to handle an unimplemented Standard Project: {0}", StandardProjectType);
				return false;
		}
	}

	protected override int GetCost()
	{
		TM_Player player = GameManager.Instance.Game.GameInfo.GetMyPlayer();

		// When this cost differs from GetBaseCost, the base class shows the reduced-cost image.
		return GameManager.Instance.Game.GameData.GetPlayerBoardData(player.LocalID).GetStandardProjectCost(StandardProjectType);
	}

	protected override int GetBaseCost()
	{
		TM_Player player = GameManager.Instance.Game.GameInfo.GetMyPlayer();

		return GameManager.Instance.Game.GameData.GetPlayerBoardData(player.LocalID).GetStandardProjectBaseCost(StandardProjectType);
	}

	protected override void OnSelectionChanged(bool aIsSelelected)
	{
		base.OnSelectionChanged(aIsSelelected);

		// Asteroid highlights temperature and Greenery highlights oxygen; other projects change
		// nothing on the HUD.
		switch (StandardProjectType)
		{
			case EStandardProject.Asteroid:
				GameManager.Instance.Game.HUD.ShowAffectedGlobalParams(EGlobalParameter.TemperatureLevel, aIsSelelected);
				break;
			case EStandardProject.Greenery:
				GameManager.Instance.Game.HUD.ShowAffectedGlobalParams(EGlobalParameter.OxygenLevel, aIsSelelected);
				break;
		}
	}
}
