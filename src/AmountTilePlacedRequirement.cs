/*
 * Card requirement that holds when enough tiles of the listed types are placed: the placed tiles
 * are narrowed to the current player's when OnlyFromOwner is set and to Mars slots when OnMars is
 * set, then counted against Value.
 */
using LorvaTor;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class AmountTilePlacedRequirement : TM_CardRequirement
{
    public EGridTileType TileType;
    public bool OnlyFromOwner;
    public bool OnMars = true;   

    /// <summary>
    /// Reads the live board on every call; for example, with Value 3 and only two matching tiles
    /// left after filtering, it returns false.
    /// </summary>
    public override bool IsValid()
    {
        TM_GameBoardData boardData = MonoSingleton<GameManager>.Instance.Game.GameData.BoardData;
        // Matching uses the whole list that GetDerivedTileTypes returns for TileType, not TileType
        // alone.
        List<EGridTileType> tileTypeList = GridTileTypeHelper.GetDerivedTileTypes(TileType);
        IEnumerable<TM_GridSlotTileData> tileList = boardData.GetPlacedTiles(tileTypeList);
        if (OnlyFromOwner)
        {
            // Ownership is checked against the current player, not a player passed in.
            int playerId = MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId;
            tileList = tileList.GetOwnedPlacedTiles(playerId);
        }

        if (OnMars)
        {
            tileList = tileList.GetMarsSlots();
        }

        if (tileList.Count() < Value)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Always reports the requirement as fulfillable.
    /// </summary>
    public override bool CanFulfillRequirement() => true;
}
