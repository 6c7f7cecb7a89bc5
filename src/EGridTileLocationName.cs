/// <summary>
/// Named board locations. The attributes tie a location to boards, for example ArsiaMons to both
/// Tharsis and Elysium; members such as NoctisCity and VolcanicArea carry none.
/// </summary>
public enum EGridTileLocationName
{
    None,
    NoctisCity,
    GanymedeColony,
    PhobosSpaceHaven,
    [TM_TharsisBoard, TM_ElysiumBoard]
    ArsiaMons,
    [TM_TharsisBoard]
    PavonisMons,
    [TM_TharsisBoard]
    AscraeusMons,
    [TM_TharsisBoard]
    TharsisTholus,
    [TM_ElysiumBoard]
    HecateTolus,
    [TM_ElysiumBoard]
    OlympusMons,
    [TM_ElysiumBoard]
    ElysiumMons,
    VolcanicArea,
}
