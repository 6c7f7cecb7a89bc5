/*
 * Picks the map board; Tharsis is 0, so it is the type's default.
 */
using System;

[Flags]
public enum EBoardType
{
    Tharsis = 0,
    Hellas = 1,
    Elysium = 2
}
