/// <summary>
/// Game variants with gaps in the numbering: SoloMode is 3, Tutorial1 jumps to 10, and Any is -1.
/// </summary>
public enum EGameVariant
{
    Any = -1,
    Cheat1,
    CorporateEra,
    Venus,
    SoloMode,
    Tutorial1 = 10,
    bad = 20,
    VerticalSlice = 50
}
