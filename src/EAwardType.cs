/*
 * Sets of awards as bit flags, one bit per award, so several fit in one value: Landlord | Banker
 * is 3, and None (0) is the empty set. The board attributes group the bits: Tharsis uses bits 0 to
 * 4, Hellas 5 to 9 and Elysium 10 to 14.
 */
using System;

[Flags]
public enum EAwardType
{
    None = 0,
    [TM_TharsisBoard]
    Landlord = (1 << 0),
    [TM_TharsisBoard]
    Banker = (1 << 1),
    [TM_TharsisBoard]
    Scientist = (1 << 2),
    [TM_TharsisBoard]
    Thermalist = (1 << 3),
    [TM_TharsisBoard]
    Miner = (1 << 4),
    [TM_HellasBoard]
    Cultivator = (1 << 5),
    [TM_HellasBoard]
    Magnate = (1 << 6),
    [TM_HellasBoard]
    SpaceBaron = (1 << 7),
    [TM_HellasBoard]
    Excentric = (1 << 8),
    [TM_HellasBoard]
    Contractor = (1 << 9),
    [TM_ElysiumBoard]
    Celebrity = (1 << 10),
    [TM_ElysiumBoard]
    Industrialist = (1 << 11),
    [TM_ElysiumBoard]
    DesertSettler = (1 << 12),
    [TM_ElysiumBoard]
    EstateDealer = (1 << 13),
    [TM_ElysiumBoard]
    Benefactor = (1 << 14),
}
