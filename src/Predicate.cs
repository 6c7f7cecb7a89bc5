/// <summary>
/// General custom predicate definition.
/// </summary>
public delegate bool Predicate();
