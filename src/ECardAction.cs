/// <summary>
/// Kinds of action a card can offer. Valid members count up from SpendForAction at 1, so
/// IncreaseGlobalParameter is 2. None is -1, and the type's default, 0, matches no member.
/// </summary>
public enum ECardAction
{
    #region Invalid
    None = -1,
    #endregion

    #region Valid
    SpendForAction = 1,
    IncreaseGlobalParameter,
    IncreaseResource,
    DrawCard,
    AddTile,
    LookAtCard,
    IncreaseTerraforming,
    GainForTilesInPlay,
    AddResourceToCard,
    ConvertCardResource,
    ActionChoice,
    SpendToGain,
    ConvertAnyResource,
    PeekAndGainOnTagCard,
    IncreaseLowestProduction,
    FundAward,
    Psychrophiles,
    SelectAndPlayPreludeCard,
    #endregion
}
