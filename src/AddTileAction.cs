using System.Collections.Generic;

/// <summary>
/// Add a tile to the board of a certain tile type.
/// </summary>
[System.Serializable]
public class AddTileAction : TM_CardAction
{
    public EGridTileType TileType;

    public bool IsFixedLocation;

    public List<EGridTileLocationName> FixedTileLocations = new List<EGridTileLocationName>();

    public ETilePlacementRules TilePlacementRules;

    /// <summary>
    /// Creates a player action given the information provided
    /// </summary>
    /// <param name="aArgs">Contextual information needed to create the right player action</param>
    /// <returns>Created player action</returns>
    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        // place tile action depends on the tile type
        switch (TileType)
        {
            case EGridTileType.Ocean:
                return new PlaceOceanTilePlayerAction(aArgs.PlayerID, this);
            case EGridTileType.Greenery:
                return new PlaceGreeneryTilePlayerAction(aArgs.PlayerID, this);
            case EGridTileType.City:
                return new PlaceCityTilePlayerAction(aArgs.PlayerID, this);
            case EGridTileType.MiningArea:
                return new PlaceMiningAreaTilePlayerAction(aArgs.PlayerID, this);
            case EGridTileType.Flooding:
                return new PlaceFloodingTilePlayerAction(aArgs.PlayerID, this);
            // Tile types not listed here fall back to the generic placement action.
            default:
                return new PlaceGenericTilePlayerAction(aArgs.PlayerID, this);
        }
    }

    /// <summary>
    /// This switch must stay in step with CreatePlayerAction so the name matches the action that is
    /// created.
    /// </summary>
    public override string GetPlayerActionName()
    {
        // place tile action depends on the tile type
        switch (TileType)
        {
            case EGridTileType.Ocean:
                return typeof(PlaceOceanTilePlayerAction).Name;
            case EGridTileType.Greenery:
                return typeof(PlaceGreeneryTilePlayerAction).Name;
            case EGridTileType.City:
                return typeof(PlaceCityTilePlayerAction).Name;
            case EGridTileType.MiningArea:
                return typeof(PlaceMiningAreaTilePlayerAction).Name;
            case EGridTileType.Flooding:
                return typeof(PlaceFloodingTilePlayerAction).Name;
            default:
                return typeof(PlaceGenericTilePlayerAction).Name;
        }
    }
}
