/*
 * Tile placement rules numbered by position: AllAvailableRules is 0 and the default, and
 * NoctisCityRule is 15. Reordering the members renumbers every member after the change.
 */
using System;

[Serializable]
public enum ETilePlacementRules
{
    AllAvailableRules,
    CityRules,
    GreeneryRules,
    OceanRules,
    AnywhereButNoctisRules,
    NoAdjacentTilesRules,
    MiningAreaRules,
    MiningAreaAdjacentToYouRules,
    AnywhereButWater,
    AdjacentToCity,
    AdjacentToTwoCities,
    AdjacentToGreenery,
    GanymedeRule,
    PhobosRule,
    LavaFlowsRule,
    NoctisCityRule
}
