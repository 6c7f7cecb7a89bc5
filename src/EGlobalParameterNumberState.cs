/// <summary>
/// States of a global-parameter number, from Initial (0) through Complete (3).
/// </summary>
public enum EGlobalParameterNumberState
{
    Initial,
    Incomplete,
    Active,
    Complete,
}
