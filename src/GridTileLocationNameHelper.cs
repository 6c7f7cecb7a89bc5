/*
 * Provides the three game-reserved tile locations, NoctisCity, GanymedeColony and
 * PhobosSpaceHaven, as a new list on every read.
 */
using System.Collections.Generic;

public static class GridTileLocationNameHelper
{
    public static List<EGridTileLocationName> GameReservedTiles
    {
        get
        {
            return new List<EGridTileLocationName> { EGridTileLocationName.NoctisCity, EGridTileLocationName.GanymedeColony, EGridTileLocationName.PhobosSpaceHaven };
        }
    }

}
