/// <summary>
/// Tile placement that doesn't need any rules to be placed on the grid.
/// </summary>
public class PlaceGenericTilePlayerAction : PlaceTilePlayerAction
{
    #region PlaceTilePlayerAction()
    /// <param name="aPlayerID">The player's ID</param>
    /// <param name="aAddTileAction">The effect gives by a tile.</param>
    public PlaceGenericTilePlayerAction(int aPlayerID, AddTileAction aAddTileAction) : base(aPlayerID, aAddTileAction)
    {
    }
    #endregion PlaceTilePlayerAction()
}
