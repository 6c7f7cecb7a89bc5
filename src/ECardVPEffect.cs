/*
 * How a card's victory points are counted, with fixed values from 0 to 6.
 */
using System;

[Serializable]
public enum ECardVPEffect
{
    Static = 0,
    ByTag = 1,
    ByTileType = 2,
    ByCardResource = 3,
    ByCapital = 4,
    ByCommercialDistrict = 5,
    MustHaveAtLeastXResourcesOnCard = 6
}
