/*
 * Card tags from Building at 0 to Wild at 11, with None at -1; the numbers are consecutive, not
 * bits.
 */
using System;

[Serializable]
[Flags]
public enum ETagType
{
    None = -1, //invalid

    Building = 0,

    Space = 1,

    Power = 2,

    Science = 3,

    Jovian = 4,

    Earth = 5,

    Plant = 6,

    Microbe = 7,

    Animal = 8,

    City = 9,

    Event = 10,

    Wild = 11,
}
