/// <summary>
/// Score parts, from AwardsScore (0) to FinalScore (6).
/// </summary>
public enum EScoreType
{
    AwardsScore,
    MilestonesScore,
    TerraFormingScore,
    CitiesScore,
    GreeneriesScore,
    VictoryPoints,
    FinalScore,
}
