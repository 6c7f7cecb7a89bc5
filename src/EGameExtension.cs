/// <summary>
/// Game extensions; None is 0 and the default.
/// </summary>
public enum EGameExtension
{
    None,
    Prelude,
    Hellas,
}
