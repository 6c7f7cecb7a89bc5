using System.Collections.Generic;
using System.Linq;


/// <summary>
/// Tile placement that type of tile City on the board.
/// </summary>
public class PlaceCityTilePlayerAction : PlaceTilePlayerAction
{
    #region PlaceCityTilePlayerAction()
    /// <param name="aPlayerID">The player's ID</param>
    public PlaceCityTilePlayerAction(int aPlayerID) : base(aPlayerID)
    {
        // Only this constructor sets the rule and tile type; the AddTileAction constructor leaves
        // them to the base.
        _TilePlacementRule = ETilePlacementRules.CityRules;
        _GridTileType = EGridTileType.City;
    }
    /// <param name="aPlayerID">The player's ID</param>
    /// <param name="aAddTileAction">The effect gives by a tile.</param>
    public PlaceCityTilePlayerAction(int aPlayerID, AddTileAction aAddTileAction) : base(aPlayerID, aAddTileAction)
    {

    }
    #endregion PlaceCityTilePlayerAction()

    /// <summary>
    /// For each tile available we increase its score for each greenery on an adjacent place
    /// </summary>
    /// <param name="aAvailableTilePositions"> Key are tiles and the Value is the score for this tile.</param>
    /// <param name="boardData"> The game board </param>
    protected override void UpdateTilePositionValues(Dictionary<TM_GridSlotTileData, float> aAvailableTilePositions, TM_GameBoardData boardData)
    {
        // Values are written back by key while iterating by index, which avoids changing a
        // dictionary under a foreach.
        for (int i = 0; i < aAvailableTilePositions.Keys.Count; i++)
        {
            TM_GridSlotTileData lTile = aAvailableTilePositions.Keys.ElementAt(i);

            List<TM_GridSlotTileData> lAdjacentTiles = boardData.GetTileSlotsInRange(lTile.Infos.TileID, EGridTileType.Greenery, 1, true);

            // Each adjacent greenery adds one victory point's worth, e.g. 3 greeneries with a
            // value of 1.5 add 4.5.
            aAvailableTilePositions[lTile] += (lAdjacentTiles.Count * m_PlayerDynamicValues.VictoryPointValue);
        }
    }
}
