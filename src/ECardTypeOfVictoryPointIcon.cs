/*
 * Filter on victory-point icons with fixed values: All 0, NonNegative 1, Negative 2, Any 3.
 */
using System;

[Serializable]
public enum ECardTypeOfVictoryPointIcon
{
    All = 0,
    NonNegative = 1,
    Negative = 2,
    Any = 3,
}
