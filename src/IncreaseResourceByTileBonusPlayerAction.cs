/*
 * Grants one unit of the resource only when the chosen tile carries a placement bonus of the
 * matching type. The tile ID is set through SetTileID or read from the handled event, and the
 * event stores it in TilePlacement.
 */
using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor;
using LorvaTor.Audio;

public class IncreaseResourceByTileBonusPlayerAction : BaseIncreaseResourcePlayerAction
{
	public override int Quantity
	{
		get
		{
			int result = 0;
			// -1 means no tile has been chosen yet, and the quantity stays 0.
			if (m_TileID != -1)
			{
				EBonusType correspondingBonusType = BonusTypeHelper.GetCorrespondingBonusType(ResourceType);
				Dictionary<EBonusType, int> placementBonusesCounts = MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.GetGridElementByID(m_TileID).GetPlacementBonusesCounts();
				// The result is 1 whenever a matching bonus exists, no matter how many bonuses of
				// that type the tile has.
				if (placementBonusesCounts.ContainsKey(correspondingBonusType) && placementBonusesCounts[correspondingBonusType] > 0)
				{
					result = 1;
				}
			}
			return result;
		}
	}

	public IncreaseResourceByTileBonusPlayerAction(int aPlayerID, EResourceType aResourceType, bool aIsProdResource) : base(aPlayerID, aResourceType, aIsProdResource)
	{
	}

	public void SetTileID(int aNewTileID)
	{
		m_TileID = aNewTileID;
		// Keeps the action event in step with the field, so the chosen tile travels with the
		// event.
		GetActionEvent().TilePlacement.TileID = aNewTileID;
	}

	public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
	{
		// The tile is taken from the event before calling the base, so the tile ID is already set
		// during the base handling.
		m_TileID = aGameActionEvent.TilePlacement.TileID;
		base.HandleGameActionEvent(aGameActionEvent, aCallback);
	}

	public override GameActionEvent CreateActionEventSpecific()
	{
		GameActionEvent gameActionEvent = base.CreateActionEventSpecific();
		// Every new event starts with TileID -1 until SetTileID fills it in.
		gameActionEvent.TilePlacement = new TilePlacementInfo
		{
			TileID = -1
		};
		return gameActionEvent;
	}

	private int m_TileID = -1;
}
