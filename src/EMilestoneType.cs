/*
 * Sets of milestones as bit flags, one bit each, so Terraformer | Mayor is 3 and None (0) is the
 * empty set. Board attributes split the bits into Tharsis 0 to 4, Hellas 5 to 9 and Elysium 10 to
 * 14.
 */
using System;

[Flags]
public enum EMilestoneType
{
    None = 0,
    [TM_TharsisBoard]
    Terraformer = 1 << 0,
    [TM_TharsisBoard]
    Mayor = 1 << 1,
    [TM_TharsisBoard]
    Gardener = 1 << 2,
    [TM_TharsisBoard]
    Builder = 1 << 3,
    [TM_TharsisBoard]
    Planner = 1 << 4,
    [TM_HellasBoard]
    Diversifier = 1 << 5,
    [TM_HellasBoard]
    Tactician = 1 << 6,
    [TM_HellasBoard]
    PolarExplorer = 1 << 7,
    [TM_HellasBoard]
    Energizer = 1 << 8,
    [TM_HellasBoard]
    RimSettler = 1 << 9,
    [TM_ElysiumBoard]
    Generalist = 1 << 10,
    [TM_ElysiumBoard]
    Specialist = 1 << 11,
    [TM_ElysiumBoard]
    Ecologist = 1 << 12,
    [TM_ElysiumBoard]
    Tycoon = 1 << 13,
    [TM_ElysiumBoard]
    Legend = 1 << 14,
}
