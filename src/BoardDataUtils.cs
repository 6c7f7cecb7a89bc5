/*
 * Static helpers that map a board variant to its attribute type, check whether a player's board
 * data belongs to the local human, and filter or expand sequences of grid slots. The slot helpers
 * are LINQ extension methods built to be chained, for example GetMarsSlots then GetAvailableSlots
 * then GetAffordableSlots, each one narrowing the previous result. Several of them read global
 * game state through GameManager.Instance. Because Where and Select run lazily, their predicates
 * see that state as it is when the result is enumerated, not when the method is called.
 * GetPlacedTiles is the shared base for the placed, owned and opponent queries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TorsaNix.UserInterface;
using LorvaTor.EltaVio;

public static class BoardDataUtils
{
	/// <summary>
	/// Maps the board enum to the attribute class for that board, and any value other than the
	/// three listed falls back to the Tharsis attribute.
	/// </summary>
	public static Type BoardTypeAttribute(EBoardType BoardType)
	{
		switch (BoardType)
		{
			case EBoardType.Tharsis:
				return typeof(TM_TharsisBoardAttribute);
			case EBoardType.Hellas:
				return typeof(TM_HellasBoardAttribute);
			case EBoardType.Elysium:
				return typeof(TM_ElysiumBoardAttribute);
			default:
				return typeof(TM_TharsisBoardAttribute);
		}
	}
	
	/// <summary>
	/// Returns true only when all of these hold: the data is non-null, its local ID resolves to a
	/// player, that player is driven by a HumanAgent, and the ID equals this client's own local ID.
	/// A human seat that belongs to another client therefore returns false.
	/// </summary>
	public static bool IsLocalHumanPlayer(TM_PlayerBoardData aPlayerData)
	{
		if (aPlayerData == null)
		{
			return false;
		}

		TM_Player player = GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(aPlayerData.PlayerLocalID);
		if (player == null)
		{
			return false;
		}
		
		return (player.Agent is HumanAgent && aPlayerData.PlayerLocalID == GameManager.Instance.Game.GameInfo.GetMyPlayerLocalId());
	}
	
	
	
	public static IEnumerable<TM_GridSlotTileData> GetMarsSlots(this IEnumerable<TM_GridSlotTileData> aSelf)
	{
		return aSelf.Where(tileSlot => tileSlot.IsOnMars());
	}
	
	public static IEnumerable<TM_GridSlotTileData> GetAvailableSlots(this IEnumerable<TM_GridSlotTileData> aSelf, int aPlayerID)
	{
		return aSelf.Where(tileSlot => tileSlot.IsAvailableForPlayer(aPlayerID));
	}

	public static IEnumerable<TM_GridSlotTileData> GetWaterSlots(this IEnumerable<TM_GridSlotTileData> aSelf, bool Not = false)
	{
		// XOR with Not flips the test: Not false keeps water slots, and Not true keeps every other
		// slot, which matches GetNotWaterSlots.
		return aSelf.Where(tileSlot => Not ^ tileSlot.IsOfType(GridTileTypeHelper.WaterTileTypes));
	}

	public static IEnumerable<TM_GridSlotTileData> GetNotWaterSlots(this IEnumerable<TM_GridSlotTileData> aSelf)
	{
		return aSelf.Where(tileSlot => !tileSlot.IsOfType(GridTileTypeHelper.WaterTileTypes));
	}

	public static IEnumerable<TM_GridSlotTileData> Not(this IEnumerable<TM_GridSlotTileData> aSelf, List<TM_GridSlotTileData> allTiles)
	{
		// The result is drawn from allTiles, keeping those absent from aSelf, so Contains
		// enumerates aSelf again for every tile it checks.
		return allTiles.Where(tileSlot => !aSelf.Contains(tileSlot));
	}


	public static IEnumerable<TM_GridSlotTileData> GetLandSlots(this IEnumerable<TM_GridSlotTileData> aSelf)
	{
		return aSelf.Where(tileSlot => tileSlot.IsOfType(GridTileTypeHelper.LandSlotTypes));
	}

	public static IEnumerable<TM_GridSlotTileData> GetAffordableSlots(this IEnumerable<TM_GridSlotTileData> aSelf, int aPlayerID, PlayerAction aPlayerAction)
	{
		// Each slot's megacredit cost is checked against the player's resources together with what
		// the passive effect bank provides for the root of the given action, not for the action
		// itself.
		return aSelf.Where(tileSlot => GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerID).CanPayCost(tileSlot.Infos.CostValue, EResourceType.MegaCredit, GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerID).PassiveEffectBank.GetResourcesForAction(aPlayerAction.GetRootAction())));
	}

	public static IEnumerable<TM_GridSlotTileData> GetNamedSlots(this IEnumerable<TM_GridSlotTileData> aSelf, EGridTileLocationName aGridTileLocationName)
	{
		return aSelf.Where(tileSlot => tileSlot.IsNamed(aGridTileLocationName));
	}

	public static IEnumerable<TM_GridSlotTileData> GetNamedSlots(this IEnumerable<TM_GridSlotTileData> aSelf, List<EGridTileLocationName> aGridTileLocationNames)
	{
		return aSelf.Where(tileSlot => tileSlot.IsNamed(aGridTileLocationNames));
	}

	public static IEnumerable<TM_GridSlotTileData> GetSlotsWithBonusPlacement(this IEnumerable<TM_GridSlotTileData> aSelf, List<EBonusType> aBonusList)
	{
		return aSelf.Where(tileSlot => tileSlot.ContainsPlacementBonus(aBonusList));
	}

	public static IEnumerable<TM_GridSlotTileData> GetSlotsNearOwnedTile(this IEnumerable<TM_GridSlotTileData> aSelf, int aPlayerID)
	{
		// Board data is fetched once here, but each slot's neighbours are queried at enumeration
		// time. A slot qualifies when any neighbour within range 1 is owned by the player and is
		// not a reserved placement.
		TM_GameBoardData boardData = GameManager.Instance.Game.GameData.BoardData;
		return aSelf.Where(tileSlot => boardData.GetTileSlotsInRange(tileSlot.Infos.TileID, 1, false).Any(adjacentTileSlot => !adjacentTileSlot.IsPlacementOfType(EGridTileType.ReservedForPlayer) && adjacentTileSlot.IsOwned(aPlayerID)));
	}

	public static IEnumerable<TM_GridSlotTileData> GetSlotsWithoutAdjacentTile(this IEnumerable<TM_GridSlotTileData> aSelf)
	{
		TM_GameBoardData boardData = GameManager.Instance.Game.GameData.BoardData;
		return aSelf.Where(tileSlot => !boardData.GetTileSlotsInRange(tileSlot.Infos.TileID, 1, false).GetPlacedTiles().Any());
	}

	public static IEnumerable<TM_GridSlotTileData> GetSlotsWithoutAdjacentTile(this IEnumerable<TM_GridSlotTileData> aSelf, List<EGridTileType> aTileTypeList)
	{
		TM_GameBoardData boardData = GameManager.Instance.Game.GameData.BoardData;
		return aSelf.Where(tileSlot => !boardData.GetTileSlotsInRange(tileSlot.Infos.TileID, 1, false).GetPlacedTiles(aTileTypeList).Any());
	}

	public static IEnumerable<TM_GridSlotTileData> GetSlotsAdjacentToTile(this IEnumerable<TM_GridSlotTileData> aSelf, EGridTileType aTileType, int aAmount)
	{
		TM_GameBoardData boardData = GameManager.Instance.Game.GameData.BoardData;
		// Keeps slots with at least aAmount neighbours of the type. With aAmount 2, a slot
		// touching three such tiles passes and one touching a single tile does not, while aAmount
		// 0 keeps every slot.
		return aSelf.Where(tileSlot => boardData.GetTileSlotsInRange(tileSlot.Infos.TileID, 1, false).Count(adjacentTileSlot => adjacentTileSlot.IsPlacementOfType(aTileType)) >= aAmount);
	}

	public static IEnumerable<TM_GridSlotTileData> GetSlotsAdjacentToTile(this IEnumerable<TM_GridSlotTileData> aSelf, List<EGridTileType> aTileTypeList, int aAmount)
	{
		TM_GameBoardData boardData = GameManager.Instance.Game.GameData.BoardData;
		return aSelf.Where(tileSlot => boardData.GetTileSlotsInRange(tileSlot.Infos.TileID, 1, false).Count(adjacentTileSlot => adjacentTileSlot.IsPlacementOfType(aTileTypeList)) >= aAmount);
	}

	public static IEnumerable<TM_GridSlotTileData> GetPlacedTiles(this IEnumerable<TM_GridSlotTileData> aSelf)
	{
		// A slot counts as placed when nobody can place on it any more and its placement is not a
		// reservation, so reserved slots never reach the placed, owned or opponent queries.
		return aSelf.Where(tileSlot => !tileSlot.IsAvailableForAnyone() && !tileSlot.IsPlacementOfType(EGridTileType.ReservedForPlayer));
	}

	public static IEnumerable<TM_GridSlotTileData> GetPlacedTiles(this IEnumerable<TM_GridSlotTileData> aSelf, EGridTileType aTileType)
	{
		return aSelf.GetPlacedTiles().Where(tileSlot => tileSlot.IsPlacementOfType(aTileType));
	}

	public static IEnumerable<TM_GridSlotTileData> GetPlacedTiles(this IEnumerable<TM_GridSlotTileData> aSelf, List<EGridTileType> aTileTypeList)
	{
		return aSelf.GetPlacedTiles().Where(tileSlot => tileSlot.IsPlacementOfType(aTileTypeList));
	}

	public static IEnumerable<TM_GridSlotTileData> GetAdjacentPlacedTiles(this IEnumerable<TM_GridSlotTileData> aSelf, List<EGridTileType> aTileTypeList)
	{
		TM_GameBoardData boardData = GameManager.Instance.Game.GameData.BoardData;
		// Neighbour lists are flattened without removing duplicates, so a tile adjacent to two
		// input slots appears twice in the result.
		return aSelf.Select(tileSlot => boardData.GetTileSlotsInRange(tileSlot.Infos.TileID, 1, false).GetPlacedTiles(aTileTypeList)).SelectMany(subAdjacentPlacedTile => subAdjacentPlacedTile);
	}

	public static IEnumerable<TM_GridSlotTileData> GetOwnedPlacedTiles(this IEnumerable<TM_GridSlotTileData> aSelf, int aPlayerID)
	{
		return aSelf.GetPlacedTiles().Where(tileSlot => tileSlot.IsOwned(aPlayerID));
	}

	public static IEnumerable<TM_GridSlotTileData> GetOwnedPlacedTiles(this IEnumerable<TM_GridSlotTileData> aSelf, List<int> aPlayerIDList)
	{
		return aSelf.GetPlacedTiles().Where(tileSlot => aPlayerIDList.Any(playerID => tileSlot.IsOwned(playerID)));
	}

	public static IEnumerable<TM_GridSlotTileData> GetOpponentsPlacedTiles(this IEnumerable<TM_GridSlotTileData> aSelf, int aPlayerID)
	{
		return aSelf.GetPlacedTiles().Where(tileSlot => !tileSlot.IsOwned(aPlayerID));
	}
}
