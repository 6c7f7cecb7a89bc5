/// <summary>
/// Requirement kinds: valid members start at Tags = 1, None is -1, and 0 has no name.
/// </summary>
public enum ECardRequirement
{
    None = -1, //Invalid

    Tags = 1,
    GlobalParameterValue,
    HaveCard,
    TilePlacedQuantity,
    NearTileType,
    ResourceProductionRequirement,
    Any
}
