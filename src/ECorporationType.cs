/*
 * Names each corporation by a number, from Beginner at 0 to Vitor at 17, with None at -1. The
 * numbers are consecutive rather than separate bits, so each member stands for a single value.
 */
using System;

[Flags]
public enum ECorporationType
{
    None = -1,

    Beginner = 0,
    Inventrix = 1,
    PhoboLob = 2,
    Helion = 3,
    Teractor = 4,
    SaturnSystems = 5,
    UNMI = 6,
    InterplanetaryCinematics = 7,
    Credicor = 8,
    Thorgate = 9,
    MiningGuild = 10,
    Ecoline = 11,
    TharsusRepublic = 12,
    CheungShingMars = 13,
    PointLuna = 14,
    RobinsonIndustries = 15,
    ValleyTrust = 16,
    Vitor = 17
}
