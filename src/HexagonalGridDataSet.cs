/*
 * Editable asset listing hexagonal grid tiles by cube position, plus the tile record they use.
 * Resizing accepts only new odd, non-negative sizes and drops tiles that fall outside the new
 * half-size.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


public class HexagonalGridDataSet : ScriptableObject
{
    public int GridSize = 0;
    public bool ShowGridTiles = false;

    public List<HexagonalGridTileInfo> GridTiles = new List<HexagonalGridTileInfo>();

    public void ChangeGridSize(int aNewGridSize)
    {
        // Even, negative or unchanged sizes leave both GridSize and the tiles untouched.
        if(GridSize == aNewGridSize || aNewGridSize % 2 != 1 || aNewGridSize < 0)
        {
            return;
        }

        GridSize = aNewGridSize;
        int RoofCeilingSize = (GridSize / 2);

        // Walks backwards so RemoveAt doesn't shift entries still to be visited. Example:
        // shrinking 9 to 5 gives a half-size of 2, so a tile at (3,-1,-2) is removed; growing
        // never removes tiles.
        for (int i = GridTiles.Count - 1; i >= 0; --i)
        {
            if (Mathf.Abs(GridTiles[i].TilePosition.x) > RoofCeilingSize
            || Mathf.Abs(GridTiles[i].TilePosition.y) > RoofCeilingSize
            || Mathf.Abs(GridTiles[i].TilePosition.z) > RoofCeilingSize)
            {
                GridTiles.RemoveAt(i);
            }
        }
    }
}

[Serializable]
public class HexagonalGridTileInfo : BaseData
{
    public int TileID;
    public Vector3 TilePosition;
    public EGridTileType TileType;
    public EGridTileLocationName LocationName;
    public List<EBonusType> Bonuses = new List<EBonusType>();
    public int CostValue;

    public HexagonalGridTileInfo()
    {

    }

    public HexagonalGridTileInfo(int aTileID, Vector3 aTilePosition, EGridTileType aTileType, EGridTileLocationName aLocationName, List<EBonusType> aBonuses = null, int aCostValue = 0)
    {
        TileID = aTileID;
        TilePosition = aTilePosition;
        TileType = aTileType;
        LocationName = aLocationName;
        // A null bonus list becomes an empty one, so Bonuses is never null after this constructor.
        Bonuses = (aBonuses == null) ? new List<EBonusType>() : aBonuses;
        CostValue = aCostValue;
    }

    protected override BaseData Copy()
    {
        HexagonalGridTileInfo HexGridTileCopy = new HexagonalGridTileInfo();

        HexGridTileCopy.TileID = TileID;
        HexGridTileCopy.TilePosition = TilePosition;
        HexGridTileCopy.TileType = TileType;
        HexGridTileCopy.LocationName = LocationName;
        // The bonus list is rebuilt rather than shared, so editing the copy's bonuses leaves the
        // original's alone.
        HexGridTileCopy.Bonuses = new List<EBonusType>();
        foreach (EBonusType bonusType in Bonuses)
        {
            HexGridTileCopy.Bonuses.Add(bonusType);
        }
        HexGridTileCopy.CostValue = CostValue;

        return HexGridTileCopy;
    }

}
