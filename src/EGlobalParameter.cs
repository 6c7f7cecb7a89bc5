/// <summary>
/// The three global parameters: TemperatureLevel is 0, OxygenLevel 1 and OceanLevel 2.
/// </summary>
public enum EGlobalParameter
{
    TemperatureLevel,
    OxygenLevel,
    OceanLevel,
}
