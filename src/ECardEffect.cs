/// <summary>
/// Kinds of effect a card can carry, with None at -1. The rest count up by position from
/// IncreaseResource at 1, so REMOVED is 3 and Psychrophiles is 33.
/// </summary>
public enum ECardEffect
{
    None = -1, //Invalid
    IncreaseResource = 1,
    AddCard,
    /// <summary>
    /// This member counts in the numbering: taking it out would shift SpendToGain and every later
    /// member down by one.
    /// </summary>
    REMOVED,
    SpendToGain,
    IfFirstCard,
    ChangeCardRequirement,
    IncreaseTerraformingRating,
    OnTilePlaced,
    ReduceCost,
    IncreaseVictoryPoint,
    GainOnTag,
    GainOnStandardProject,
    ChangeConversionRate,
    AddCardToResource,
    ActionChoice,
    StealResource,
    DrawAndSelectCards,
    CopyProduction,
    ConvertResource,
    ProtectFromStealing,
    AddTemporaryDiscount,
    TilePlacementBonusEffect,
    GainOnSpendEffect,
    PayWithHeatEffect,
    DiscardCardFromHand,
    OlympusConference,
    ViralEnhancers,
    NitrogenRichAsteroid,
    ImmigrantCity,
    GainOnVictoryPointIcon,
    AddCardWithTag,
    SelectAndPlayCardFromHand,
    Psychrophiles
}
