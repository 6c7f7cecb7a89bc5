/*
 * Holds a board as a hexagonal grid of tile slots plus two extra city slots kept outside the grid,
 * and answers placement and adjacency queries over them. The data-set constructor fills the grid,
 * then gives the two extra slots the IDs just above the highest grid ID. ResetAllTileSlots
 * flattens the grid and the extra slots into m_AllTileSlots, which ID lookups and most queries
 * read. That list must be rebuilt whenever GridData or the extra slots are replaced, as the
 * constructor and Copy both do. Most queries start from that list or from a neighbourhood and
 * narrow it with chained list filters.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

public class TM_GameBoardData : BaseData
{
    public const int INVALID_TILE_ID = -1;
	//
	// Inherited
	//

	public EBoardType BoardType;

	public System.Type BoardTypeAttribute
	{
		get
		{
			return BoardDataUtils.BoardTypeAttribute(BoardType);
		}
	}

    /// <summary>
    /// These two slots are never added to GridData, so grid scans and position lookups do not find
    /// them; they are reached through m_AllTileSlots or the explicit checks in
    /// GetGridElementByLocationName.
    /// </summary>
    public TM_GridSlotTileData PhobosSpaceHaven;
	public TM_GridSlotTileData GanymedeColony;
	
	//
	// Owned from this point onwards
	//
	
	public HexagonalGrid<TM_GridSlotTileData> GridData;
	public bool SouthPoleIsMelt;

    /// <summary>
    /// Cache of the non-null grid slots plus the two extra slots. JsonIgnore keeps it out of
    /// serialized data, so it stays empty until ResetAllTileSlots fills it.
    /// </summary>
    [JsonIgnore]
    private readonly List<TM_GridSlotTileData> m_AllTileSlots = new List<TM_GridSlotTileData>();

    /// <summary>
    /// Leaves GridData null and the slot cache empty; Copy sets the fields afterwards and then
    /// rebuilds the cache itself.
    /// </summary>
    public TM_GameBoardData()
    {

    }

    public TM_GameBoardData(TM_BoardDataSet aBoardDataSet)
    {
        GridData = new HexagonalGrid<TM_GridSlotTileData>(aBoardDataSet.GridDataSet.GridSize);

        // Tracks the highest grid tile ID so the extra slots get unused IDs. For example, grid IDs
        // 0 to 60 give Phobos 61 and Ganymede 62. With no grid tiles the maximum stays 0, so they
        // get 1 and 2.
        var currentMaxTileID = 0;
        foreach(var gridTileInfo in aBoardDataSet.GridDataSet.GridTiles)
        {
            if(gridTileInfo.TileID > currentMaxTileID)
            {
                currentMaxTileID = gridTileInfo.TileID;
            }

            var tileData = new TM_GridSlotTileData(gridTileInfo);
            GridData.AddGridElement(gridTileInfo.TilePosition, tileData, false);
        }

        currentMaxTileID++;

        // The position is built from the ID, for example (61, 61, 61), so each extra slot has its
        // own position for GetGridPositionByID to return.
        PhobosSpaceHaven = new TM_GridSlotTileData(new HexagonalGridTileInfo(
            currentMaxTileID,
            Vector3.one * currentMaxTileID,
            EGridTileType.City,
            EGridTileLocationName.PhobosSpaceHaven
            ));

        currentMaxTileID++;

        GanymedeColony = new TM_GridSlotTileData(new HexagonalGridTileInfo(
            currentMaxTileID,
            Vector3.one * currentMaxTileID,
            EGridTileType.City,
            EGridTileLocationName.GanymedeColony
            ));

        // Runs only after both extra slots exist, so the cache includes them.
        ResetAllTileSlots();
    }

    protected override BaseData Copy()
    {
        var copy = new TM_GameBoardData
        {
            BoardType = BoardType,
            PhobosSpaceHaven = PhobosSpaceHaven.Copy<TM_GridSlotTileData>(),
            GanymedeColony = GanymedeColony.Copy<TM_GridSlotTileData>(),
            GridData = GridData.Copy()
        };
        // The cache is not carried over. It is rebuilt from the copy's own grid and extra slots,
        // so lookups on the copy go through the copy's fields rather than this instance's list.
        copy.ResetAllTileSlots();

        return copy;
    }
    
    private void ResetAllTileSlots()
    {
        m_AllTileSlots.Clear();

        // Enumerating the 3D array walks x, then y, then z, and the two extra slots are appended
        // last. This order decides which slot the first-match lookups return when two slots share
        // an ID.
        var tileSlots = GridData.Grid.OfType<TM_GridSlotTileData>().Where(tileSlot => tileSlot != null);
        if(tileSlots.Any())
        {
            m_AllTileSlots.AddRange(tileSlots);
        }
        m_AllTileSlots.AddNonNull(PhobosSpaceHaven);
        m_AllTileSlots.AddNonNull(GanymedeColony);
    }

    /// <summary>
    /// Linear scan of the cache that returns the first match. It returns null for an unknown ID, or
    /// when the cache has not been built.
    /// </summary>
    public Vector3? GetGridPositionByID(int id)
    {
        for(var i = 0; i < m_AllTileSlots.Count; i++)
        {
            var tile = m_AllTileSlots[i];
            if(tile.Infos.TileID == id)
            {
                return tile.Infos.TilePosition;
            }
        }

        return null;
    }

    /// <summary>
    /// Scans the raw grid rather than the cache, with x outermost and z innermost, and checks the
    /// extra slots only after the whole grid. The first slot in that order with the name wins.
    /// </summary>
    public TM_GridSlotTileData GetGridElementByLocationName(EGridTileLocationName aLocationName)
    {
        var gridData = GridData.Grid;

        var xMax = gridData.GetUpperBound(0);
        var yMax = gridData.GetUpperBound(1);
        var zMax = gridData.GetUpperBound(2);
        
        for (var x = gridData.GetLowerBound(0); x <= xMax; x++)
        {
            for (var y = gridData.GetLowerBound(1); y <= yMax; y++)
            {
                for (var z = gridData.GetLowerBound(2); z <= zMax; z++)
                {
                    var element = gridData[x, y, z];
                    if (element != null)
                    {
                        if (element.Infos.LocationName == aLocationName)
                        {
                            return element;
                        }
                    }
                }
            }
        }

        if(PhobosSpaceHaven.Infos.LocationName == aLocationName)
        {
            return PhobosSpaceHaven;
        }

        if(GanymedeColony.Infos.LocationName == aLocationName)
        {
            return GanymedeColony;
        }
        return null;
    }

    /// <summary>
    /// Same first-match rule as GetGridPositionByID. Returns null when no slot has the ID.
    /// </summary>
    public TM_GridSlotTileData GetGridElementByID(int aTileID)
    {
        return m_AllTileSlots.FirstOrDefault(tileSlot => tileSlot.Infos.TileID == aTileID);
    }

    /// <summary>
    /// Breadth-first search from the start ID that steps only onto direct neighbours whose slots
    /// are in aTileIDList. The start itself need not be in the list, and start equal to finish
    /// returns true at once. For example, start 5, finish 9 and list [7, 9] succeed only if 7
    /// touches 5 and 9 touches 7, or 9 touches 5.
    /// </summary>
    public bool AreTilesConnected(int aStartGridTileID, int aFinishGridTileID, List<int> aTileIDList)
    {
        // Lazy, so the lookups rerun on every Intersect. IDs with no slot yield null, which no
        // neighbour equals.
        var gridTilesInRange = aTileIDList.Select(tileID => GetGridElementByID(tileID));

        var tileIDsToCheck = new Queue<int>();
        var checkedTileIDs = new List<int>();

        tileIDsToCheck.Enqueue(aStartGridTileID);

        while (tileIDsToCheck.Any())
        {
            var currentTileID = tileIDsToCheck.Dequeue();
            if(currentTileID == aFinishGridTileID)
            {
                return true;
            }
            // IDs are marked only when dequeued, so one ID can sit in the queue twice. The repeat
            // only re-expands it, and the loop still ends once every reachable ID is marked.
            checkedTileIDs.Add(currentTileID);

            // Range 1 without the middle tile gives the up to six direct neighbours.
            GetTileSlotsInRange(currentTileID, 1, false).Intersect(gridTilesInRange).ToList().ForEach(gridTile =>
            {
                if(!checkedTileIDs.Contains(gridTile.Infos.TileID))
                {
                    tileIDsToCheck.Enqueue(gridTile.Infos.TileID);
                }
            });
        }
        return false;
    }
    
    /// <summary>
    /// An ID with no slot yields an empty list instead of null.
    /// </summary>
    public List<TM_GridSlotTileData> GetTileSlotsInRange(int aGridTileID, int aRange = 1, bool aIncludeMiddleTile = true)
    {
        var gridPosition = GetGridPositionByID(aGridTileID);
        if (gridPosition == null)
        {
            return new List<TM_GridSlotTileData>();
        }
        return GetTileSlotsInRange(gridPosition.Value, aRange, aIncludeMiddleTile);
    }

    /// <summary>
    /// Walks cube-coordinate offsets with x + y + z = 0, bounding y so that z also stays within
    /// range. Range 1 gives 7 offsets: x=-1 with y 0..1, x=0 with y -1..1, and x=1 with y -1..0.
    /// Range 2 gives 19, range 0 only the centre, and a negative range none. Offsets with no grid
    /// element are skipped.
    /// </summary>
    public List<TM_GridSlotTileData> GetTileSlotsInRange(Vector3 aGridPosition, int aRange = 1, bool aIncludeMiddleTile = true)
    {
        var tileSlots = new List<TM_GridSlotTileData>();

        for (var x = -aRange; x <= aRange; x++)
        {
            for (var y = Mathf.Max(-aRange, - x - aRange); y <= Mathf.Min(aRange, -x + aRange); y++)
            {
                var z = (-x - y);
                var localPosition = new Vector3(aGridPosition.x + x, aGridPosition.y + y, aGridPosition.z + z);
                
                var tileSlot = GridData.GetElementAtGridPosition(localPosition);
                if (tileSlot != null)
                {
                    // Keeps a found slot unless it is the centre, and keeps the centre too when
                    // aIncludeMiddleTile is set.
                    if (aGridPosition.x != localPosition.x || aGridPosition.y != localPosition.y || aGridPosition.z != localPosition.z || aIncludeMiddleTile)
                    {
                        tileSlots.Add(tileSlot);
                    }
                }
            }
        }
        return tileSlots;
    }
    
    /// <summary>
    /// Narrows the neighbourhood to tiles placed with the given type.
    /// </summary>
    public List<TM_GridSlotTileData> GetTileSlotsInRange(int aTileID, EGridTileType aTileType, int aRange = 1, bool aIncludeMiddleTile = true)
    {
        return GetTileSlotsInRange(aTileID, aRange, aIncludeMiddleTile).GetPlacedTiles(aTileType).ToList();
    }

    public List<TM_GridSlotTileData> GetTileSlotsInRange(int aTileID, List<EGridTileType> aTileTypeList, int aRange = 1, bool aIncludeMiddleTile = true)
    {
        return GetTileSlotsInRange(aTileID, aRange, aIncludeMiddleTile).GetPlacedTiles(aTileTypeList).ToList();
    }

    public List<TM_GridSlotTileData> GetAvailableTilesInRange(int aGridTileID, int aPlayerID, int aRange = 1, bool aIncludeMiddleTile = true)
    {
        return GetTileSlotsInRange(aGridTileID, aRange, aIncludeMiddleTile).GetAvailableSlots(-1).ToList();
    }

    public List<TM_GridSlotTileData> GetOwnedTilesInRange(int aTileID, List<EGridTileType> aTileTypeList, int aPlayerID, int aRange = 1, bool aIncludeMiddleTile = true)
    {
        return GetTileSlotsInRange(aTileID, aTileTypeList, aRange, aIncludeMiddleTile).GetOwnedPlacedTiles(aPlayerID).ToList();
    }

    public List<TM_GridSlotTileData> GetOpponentsTilesInRange(int aTileID, List<EGridTileType> aTileTypeList, int aPlayerID, int aRange = 1, bool aIncludeMiddleTile = true)
    {
        return GetTileSlotsInRange(aTileID, aTileTypeList, aRange, aIncludeMiddleTile).GetOpponentsPlacedTiles(aPlayerID).ToList();
    }

    public List<TM_GridSlotTileData> GetAvailableSlots(int aPlayerID)
    {
        var gridTiles = m_AllTileSlots.GetAvailableSlots(aPlayerID).ToList();
        
        // Noctis City 배치할 때 해당 타일에 placement 제한을 못 걸고
        // 오버레이에 대한 별도의 처리를 시전하지 않았기 때문에
        // Overlay에서 Noctis City 배치 타일에 대한 오버레이를 하지 않았기 때문에,
        // 본 함수에서 예외적으로 Noctis City 배치금지 구역을 지정한다.
        var noctisCitySlots = GetNamedSlots(aPlayerID, EGridTileLocationName.NoctisCity);
        // Removal matches slots, so every Noctis City named slot drops out. GetNamedSlots ignores
        // its player argument.
        foreach(var noctisCitySlot in noctisCitySlots)
        {
            gridTiles.Remove(noctisCitySlot);
        }
        return gridTiles;
    }

    public List<TM_GridSlotTileData> GetAvailableLandSlots(int aPlayerID)
    {
        return GetAvailableSlots(aPlayerID).GetLandSlots().ToList();
    }

    public List<TM_GridSlotTileData> GetAvailableOceanSlots(bool Not = false)
    {
        return GetAvailableSlots(-1).GetWaterSlots(Not).ToList();
    }

    /// <summary>
    /// Reads all placed tiles in the cache, not just the available slots.
    /// </summary>
    public List<TM_GridSlotTileData> GetTakenOceanSlots()
    {
        return m_AllTileSlots.GetPlacedTiles().GetWaterSlots(false).ToList();
    }

    /// <summary>
    /// Mining rights need available land whose placement bonus is steel or titanium.
    /// GetAvailableMiningAreaSlots further keeps only those near a tile the player owns.
    /// </summary>
    public List<TM_GridSlotTileData> GetAvailableMiningRightsSlots(int aPlayerID)
    {
        var bonusTypeList = new List<EBonusType> 
        {
            EBonusType.Steel, 
            EBonusType.Titanium
        };

        return GetAvailableLandSlots(aPlayerID).GetSlotsWithBonusPlacement(bonusTypeList).ToList();
    }

    public List<TM_GridSlotTileData> GetAvailableMiningAreaSlots(int aPlayerID)
    {
        return GetAvailableMiningRightsSlots(aPlayerID).GetSlotsNearOwnedTile(aPlayerID).ToList();
    }

    public List<TM_GridSlotTileData> GetAvailableLandSlotsWithoutAdjacentTile(int aPlayerID)
    {
        return GetAvailableLandSlots(aPlayerID).GetSlotsWithoutAdjacentTile().ToList();
    }

    /// <summary>
    /// A city slot is available land with no adjacent tile of any city tile type.
    /// </summary>
    public List<TM_GridSlotTileData> GetAvailableCitySlots(int aPlayerID)
    {
        return GetAvailableLandSlots(aPlayerID).GetSlotsWithoutAdjacentTile(GridTileTypeHelper.CityTileTypes).ToList();
    }
    
    public List<TM_GridSlotTileData> GetNamedSlots(int aPlayerID, EGridTileLocationName aGridTileLocationName)
    {
        return m_AllTileSlots.GetNamedSlots(aGridTileLocationName).ToList();
    }

    public List<TM_GridSlotTileData> GetAvailableNamedSlots(int aPlayerID, EGridTileLocationName aGridTileLocationName)
    {
        return GetAvailableSlots(aPlayerID).GetNamedSlots(aGridTileLocationName).ToList();
    }

    public List<TM_GridSlotTileData> GetAvailableNamedSlots(int aPlayerID, List<EGridTileLocationName> aGridTileLocationNames)
    {
        return GetAvailableSlots(aPlayerID).GetNamedSlots(aGridTileLocationNames).ToList();
    }

    /// <summary>
    /// Prefers land next to the player's own tiles, and falls back to all available land when there
    /// is none. For example, a player with no tiles on the board gets every available land slot.
    /// </summary>
    public List<TM_GridSlotTileData> GetAvailableGreenerySlots(int aPlayerID)
    {
        var availableSlots = GetAvailableLandSlots(aPlayerID);

        var ownedSlotsCloseBy = availableSlots.GetSlotsNearOwnedTile(aPlayerID);
        if (ownedSlotsCloseBy.Any())
        {
            availableSlots = ownedSlotsCloseBy.ToList();
        }
        return availableSlots;
    }

    public List<TM_GridSlotTileData> GetAvailableSlotsNear(int aPlayerID, EGridTileType aTileType, int aAmount)
    {
        return GetAvailableSlots(aPlayerID).GetSlotsAdjacentToTile(aTileType, aAmount).ToList();
    }

    public List<TM_GridSlotTileData> GetAvailableLandSlotsNear(int aPlayerID, EGridTileType aTileType, int aAmount)
    {
        return GetAvailableLandSlots(aPlayerID).GetSlotsAdjacentToTile(aTileType, aAmount).ToList();
    }

    public List<TM_GridSlotTileData> GetAvailableLandSlotsNear(int aPlayerID, List<EGridTileType> aTileTypeList, int aAmount)
    {
        return GetAvailableLandSlots(aPlayerID).GetSlotsAdjacentToTile(aTileTypeList, aAmount).ToList();
    }

    /// <summary>
    /// These overloads read the whole cache, so the two extra city slots count as placed tiles too.
    /// </summary>
    public List<TM_GridSlotTileData> GetPlacedTiles(int aPlayerID)
    {
        return m_AllTileSlots.GetOwnedPlacedTiles(aPlayerID).ToList();
    }

    public List<TM_GridSlotTileData> GetPlacedTiles(EGridTileType aTileType)
    {
        return m_AllTileSlots.GetPlacedTiles(aTileType).ToList();
    }

    public List<TM_GridSlotTileData> GetPlacedTiles(List<EGridTileType> aTileTypeList)
    {
        return m_AllTileSlots.GetPlacedTiles(aTileTypeList).ToList();
    }

    public List<TM_GridSlotTileData> GetPlacedTiles(EGridTileType aTileType, int aPlayerID)
    {
        return m_AllTileSlots.GetPlacedTiles(aTileType).GetOwnedPlacedTiles(aPlayerID).ToList();
    }

    public List<TM_GridSlotTileData> GetPlacedTiles(List<EGridTileType> aTileTypeList, int aPlayerID)
    {
        return m_AllTileSlots.GetPlacedTiles(aTileTypeList).GetOwnedPlacedTiles(aPlayerID).ToList();
    }
}
