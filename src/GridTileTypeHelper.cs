/*
 * Groups tile types into families so that a base type can be expanded into every type that counts
 * as it. Normal covers reserved-for-player slots, City covers capitals and Ocean covers flooding.
 * Each property builds a new list on every access, so a caller can change the result without
 * affecting anyone else.
 */
using System.Collections.Generic;

public static class GridTileTypeHelper
{
    public static List<EGridTileType> LandSlotTypes
    {
        get
        {
            return new List<EGridTileType>
                   {
                       EGridTileType.Normal,
                       EGridTileType.ReservedForPlayer
                   };
        }
    }

    public static List<EGridTileType> CityTileTypes
    {
        get
        {
            return new List<EGridTileType>
                   {
                       EGridTileType.Capital,
                       EGridTileType.City
                   };
        }
    }
    
    public static List<EGridTileType> WaterTileTypes
    {
        get
        {
            return new List<EGridTileType>
                   {
                       EGridTileType.Ocean,
                       EGridTileType.Flooding
                   };
        }
    }
    
    /// <summary>
    /// Extension method. Any type other than the three bases maps to a one-element list of itself;
    /// for example, Capital yields only [Capital], not the city family.
    /// </summary>
    public static List<EGridTileType> GetDerivedTileTypes(this EGridTileType aBaseTileType)
    {
        switch (aBaseTileType)
        {
            case EGridTileType.Normal:
                return LandSlotTypes;
            
            case EGridTileType.City:
                return CityTileTypes;
            
            case EGridTileType.Ocean:
                return WaterTileTypes;
            
            default:
                return new List<EGridTileType> {aBaseTileType};
        }
    }
}
