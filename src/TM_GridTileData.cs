/// <summary>
/// Stores a grid tile's type and the local ID of the player who owns it, which is -1 when no owner
/// is given; Copy returns a new instance with both values.
/// </summary>
public class TM_GridTileData : BaseData
{
    public EGridTileType TileType;
    public int OwnerID = -1;

    public TM_GridTileData(EGridTileType aTileType)
    {
        TileType = aTileType;
        OwnerID = -1;
    }

    public TM_GridTileData(EGridTileType aTileType, int aOwnerLocalID)
    {
        TileType = aTileType;
        OwnerID = aOwnerLocalID;
    }

    protected override BaseData Copy()
    {
        return new TM_GridTileData(TileType) { OwnerID = OwnerID, TileType = TileType };
    }
}
