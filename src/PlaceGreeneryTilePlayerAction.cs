using LorvaTor;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Tile placement that type of tile Greenery on the board.
/// </summary>
public class PlaceGreeneryTilePlayerAction : PlaceTilePlayerAction
{
    #region PlaceGreeneryTilePlayerAction()
    /// <param name="aPlayerID">The player's ID</param>
    public PlaceGreeneryTilePlayerAction(int aPlayerID) : base(aPlayerID)
    {
        // The oxygen child is added in every constructor, but only the player-only and tile-id
        // constructors set the greenery rule and tile type.
        CreateChildAction();
        _TilePlacementRule = ETilePlacementRules.GreeneryRules;
        _GridTileType = EGridTileType.Greenery;
    }
    /// <param name="aPlayerID">The player's ID</param>
    /// <param name="aAddTileAction">The effect gives by a tile.</param>
    public PlaceGreeneryTilePlayerAction(int aPlayerID, AddTileAction aAddTileAction) : base(aPlayerID, aAddTileAction)
    {
        CreateChildAction();
    }
    /// <param name="aPlayerID">The player's ID</param>
    public PlaceGreeneryTilePlayerAction(int aPlayerID, int aTileID) : base(aPlayerID, aTileID)
    {
        CreateChildAction();
        _TilePlacementRule = ETilePlacementRules.GreeneryRules;
        _GridTileType = EGridTileType.Greenery;
    }
    #endregion PlaceGreeneryTilePlayerAction()

    #region Actions
    private void CreateChildAction()
    {
        IncreaseGlobalParameterPlayerAction lIncreaseGlobalParameter = new IncreaseGlobalParameterPlayerAction(PlayerID, EGlobalParameter.OxygenLevel, 1);
        AddChildAction(lIncreaseGlobalParameter);
    }
    #endregion Actions

    /// <summary>
    /// For each tile available we increase its score if there is an own city on an adjacent place or decrease if there is an opponent city
    /// </summary>
    /// <param name="aAvailableTilePositions"> Key are tiles and the Value is the score for this tile.</param>
    /// <param name="boardData"> The game board </param>
    protected override void UpdateTilePositionValues(Dictionary<TM_GridSlotTileData, float> aAvailableTilePositions, TM_GameBoardData boardData)
    {
        // Own adjacent cities raise the score and opponent ones lower it by the same victory point
        // value, e.g. 2 own and 1 opponent city at 1.0 give +1.
        List<EGridTileType> lCityTypes = GridTileTypeHelper.CityTileTypes;

        for (int i = 0; i < aAvailableTilePositions.Keys.Count; i++)
        {
            TM_GridSlotTileData lTile = aAvailableTilePositions.Keys.ElementAt(i);

            List<TM_GridSlotTileData> lAdjacentPlayerTiles = boardData.GetOwnedTilesInRange(lTile.Infos.TileID, lCityTypes, PlayerID, 1, true);
            aAvailableTilePositions[lTile] += (lAdjacentPlayerTiles.Count * m_PlayerDynamicValues.VictoryPointValue);

            List<TM_GridSlotTileData> lAdjacentOpponentTiles = boardData.GetOpponentsTilesInRange(lTile.Infos.TileID, lCityTypes, PlayerID, 1, true);
            aAvailableTilePositions[lTile] -= (lAdjacentOpponentTiles.Count * m_PlayerDynamicValues.VictoryPointValue);
        }
    }
}
