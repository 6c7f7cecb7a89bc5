/*
 * Represents one slot on the hexagonal board: its tile info taken from the data set, plus the tile
 * placed on it, if any. PlaceTile overwrites Infos.TileType with the placed tile's type, so
 * IsOfType reports the current type while IsPlacementOfType looks only at PlacedTile. RemoveTile
 * restores the type remembered at construction. The remaining methods answer placement questions
 * about availability, ownership, reservation, location names and bonuses. The static TilePlaced
 * event fires only when RaiseTilePlacedEvent is called, not from PlaceTile.
 */
using System.Collections.Generic;
using System.Linq;

public class TM_GridSlotTileData : BaseData
{
    public HexagonalGridTileInfo                             Infos = new HexagonalGridTileInfo();
    /// <summary>
    /// Kept apart from Infos.TileType so that RemoveTile can undo a placement.
    /// </summary>
    private EGridTileType                                    InitialTileType;
    public TM_GridTileData                                   PlacedTile { get; private set; }

    public static event System.Action<TM_GridSlotTileData>   TilePlaced;

    public TM_GridSlotTileData(HexagonalGridTileInfo tileInfos)
    {
        // From xxxAssets (DataSet)
        Infos.TileID        = tileInfos.TileID;
        Infos.TilePosition  = tileInfos.TilePosition;
        Infos.TileType      = InitialTileType = tileInfos.TileType;
        Infos.LocationName  = tileInfos.LocationName;
        // A null bonus list becomes an empty list, so the bonus queries need no null check. A
        // non-null list is shared by reference with tileInfos.
        Infos.Bonuses       = tileInfos.Bonuses == null ? new List<EBonusType>() : tileInfos.Bonuses;
        Infos.CostValue     = tileInfos.CostValue;

    }

    protected override BaseData Copy()
    {
        // The constructor copies fields from this slot's Infos, and then the initializer replaces
        // Infos with a separate copy.
        return new TM_GridSlotTileData(Infos)
        {
            Infos           = this.Infos.Copy<HexagonalGridTileInfo>(),
            PlacedTile      = this.PlacedTile == null ? null : this.PlacedTile.Copy<TM_GridTileData>(),
            InitialTileType = this.InitialTileType
        };
    }

    public Dictionary<EBonusType, int> GetPlacementBonusesCounts()
    {
        // Counts each bonus type, but the Cost entry is replaced by CostValue. Two of one type
        // plus Cost with CostValue 6 gives {type: 2, Cost: 6}.
        var result = Infos.Bonuses
            .GroupBy(bonus => bonus)
            .ToDictionary(
                group => group.First(),
                group => group.Count());
        if (result.ContainsKey(EBonusType.Cost))
        {
            result[EBonusType.Cost] = Infos.CostValue;
        }
        return result;
    }

    ///////////////////////////////////////////////////////////////////////////////

    public static void RaiseTilePlacedEvent(TM_GridSlotTileData aTileSlotData)
    {
        if (TilePlaced != null)
        {
            TilePlaced(aTileSlotData);
        }
    }

    public void PlaceTile(TM_GridTileData aTileToPlace)
    {
        Infos.TileType = aTileToPlace.TileType;
        PlacedTile = aTileToPlace;
    }

    public void RemoveTile()
    {
        Infos.TileType = InitialTileType;
        PlacedTile = null;
    }

    public bool IsAvailableForAnyone()
    {
        return PlacedTile == null;
    }

    public bool IsAvailableForPlayer(int aPlayerID)
    {
        // A slot holding a ReservedForPlayer tile stays available only to the player who owns that
        // tile.
        return IsAvailableForAnyone() || IsReservedForPlayer(aPlayerID);
    }

    public bool IsOfType(EGridTileType aGridTileType)
    {
        return Infos.TileType == aGridTileType;
    }

    public bool IsOfType(List<EGridTileType> aGridTileTypes)
    {
        return aGridTileTypes.Contains(Infos.TileType);
    }

    public bool IsPlacementOfType(EGridTileType aGridTileType)
    {
        return PlacedTile != null && PlacedTile.TileType == aGridTileType;
    }

    public bool IsPlacementOfType(List<EGridTileType> aGridTileTypes)
    {
        return PlacedTile != null && aGridTileTypes.Contains(PlacedTile.TileType);
    }

    public bool IsNamed(EGridTileLocationName aGridTileLocationName)
    {
        if (aGridTileLocationName == EGridTileLocationName.VolcanicArea)
            return Infos.LocationName == EGridTileLocationName.TharsisTholus ||
                   Infos.LocationName == EGridTileLocationName.PavonisMons ||
                   Infos.LocationName == EGridTileLocationName.OlympusMons ||
                   Infos.LocationName == EGridTileLocationName.HecateTolus ||
                   Infos.LocationName == EGridTileLocationName.ElysiumMons ||
                   Infos.LocationName == EGridTileLocationName.AscraeusMons ||
                   Infos.LocationName == EGridTileLocationName.ArsiaMons;
        return Infos.LocationName == aGridTileLocationName;
    }

    public bool IsNamed(List<EGridTileLocationName> aGridTileLocationNames)
    {
        return aGridTileLocationNames.Contains(Infos.LocationName);
    }

    public bool IsOwned(int aPlayerID)
    {
        // A water placement never counts as owned, whatever its OwnerID.
        return PlacedTile != null &&
               IsPlacementOfType(GridTileTypeHelper.WaterTileTypes) == false &&
               PlacedTile.OwnerID == aPlayerID;
    }

    public bool IsOwned(List<int> aPlayerIDList)
    {
        return aPlayerIDList.Any(playerId => IsOwned(playerId));
    }

    public bool IsReservedForGame()
    {
        return GridTileLocationNameHelper.GameReservedTiles.Contains(Infos.LocationName);
    }

    public bool IsReservedForPlayer(int aPlayerID)
    {
        return IsPlacementOfType(EGridTileType.ReservedForPlayer) && IsOwned(aPlayerID);
    }

    public bool IsOnMars()
    {
        // Every location counts as on Mars except these two.
        return Infos.LocationName != EGridTileLocationName.GanymedeColony && Infos.LocationName != EGridTileLocationName.PhobosSpaceHaven;
    }

    public bool ContainsPlacementBonus(EBonusType aBonusType)
    {
        return Infos.Bonuses.Contains(aBonusType);
    }

    public bool ContainsPlacementBonus(List<EBonusType> aBonusTypes)
    {
        return aBonusTypes.Any(bonusType => Infos.Bonuses.Contains(bonusType));
    }

    public bool RequireZoom()
    {
        // Slots off Mars need zoom, and NoctisCity needs it as well.
        return !IsOnMars() || Infos.LocationName == EGridTileLocationName.NoctisCity;
    }
};
