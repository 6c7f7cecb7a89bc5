/// <summary>
/// Grid tile kinds numbered by position: Normal is 0 and the default, Invalid is -1, and Ganymede
/// is 16.
/// </summary>
public enum EGridTileType
{
    Invalid = -1,
    
    Normal,
    Ocean,
    City,
    Greenery,
    Capital,
    NaturalPreserve,
    MiningArea,
    CommercialDistrict,
    NuclearZone,
    IndustrialCenter,
    EcologicalZone,
    LavaFlows,
    MoholeArea,
    RestrictedArea,
    Flooding,
    ReservedForPlayer,
    Ganymede,
}
