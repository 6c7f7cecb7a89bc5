/*
 * Resource kinds: MegaCredit to Heat (0 to 5) carry the production attribute, while Microbe to
 * Science follow at 6 to 9 without it.
 */
using System;

[Flags]
public enum EResourceType
{
    None = -1, //Invalid

    [TM_ProductionResource]
    MegaCredit = 0,

    [TM_ProductionResource]
    Steel = 1,

    [TM_ProductionResource]
    Titanium = 2,

    [TM_ProductionResource]
    Plant = 3,

    [TM_ProductionResource]
    Energy = 4,

    [TM_ProductionResource]
    Heat = 5,

    Microbe,

    Animal,

    Fighter,

    Science,
}
