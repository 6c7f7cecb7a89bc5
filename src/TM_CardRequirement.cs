using UnityEngine;

/// <summary>
/// Base for one play condition of a card. IsValid tests it now; CanFulfillRequirement says whether
/// it can still become true later.
/// </summary>
public abstract class TM_CardRequirement : ScriptableObject {
    /// Enumeration Of every type of card requirement (global parameter level, amount of aKind of tags,
    ///resource production level, some kind of tile next to a slot on the board)
    ///Type of requirements :
    ///- Global parameters (OceanTile/OxygenLevel/TemperatureLevel)
    ///- Tag levels (Tag X with min - max, could be an array of min max in case of 2 different levels)
    ///	*Event
    ///	*Building
    ///	*Space
    ///	*Science
    ///	*Jovian
    ///	*PlanteMicrobeAnimal (Generate PMA Resources)
    ///	*Power
    ///	*Earth
    ///	*Venus
    ///	*Wild
    ///	*Mars
    ///- Resource Production (X Production = N)
    ///- Near tiles (Forest/City/Ocean)
    ///- Have a card used (must have played card X)

    public ECardRequirement RequirementType;
    /// <summary>
    /// Subclasses read Value as a level, a count or a distance.
    /// </summary>
    public int Value; //X for requirement
    public bool MustBeHigher; //How to compare the value for gameparameter and resourceProduction
    public bool CanBeEqual; //How to compare the value for gameparameter and resourceProduction

    /// <summary>
    /// Reads the current player's state through GameManager. TagRequirement also changes that state
    /// when called.
    /// </summary>
    public abstract bool IsValid();

    public abstract bool CanFulfillRequirement();
}
