/// <summary>
/// Lists the kinds of action a player turn can be made of, from standard projects and card plays to
/// resource, tile and card effects. Values are implicit and positional, so StandardProject is 0 and
/// each later member is one higher. Inserting or reordering a member renumbers every member after
/// it.
/// </summary>
public enum EActionType
{
    StandardProject,
    EndTurn,
    Milestone,
    Award,
    Conversion,
    PlayCard,
    PlaceTile,
    IncreaseGlobalParameter,
    IncreaseTerraformingRating,
    IncreaseVictoryPoints,
    DrawCard,
    IncreaseResource,
    SellCards,
    Bonus,
    BlueCard,
    ConvertResource,
    GainOnTag,
    OnTilePlaced,
    GainForTilesInPlay,
    AddResourceToCard,
    DrawAndSelectCards,
    ActionChoice,
    CopyProduction,
    ConvertAnyHeatProduction,
    ConvertAnyResource,
    AddTemporaryDiscount,
    StealResource,
    DiscardCardFromHand,
    NitrogenRichAsteroid,
    IncreaseLowestProduction,
    DrawCardWithTag,
    FundAward,
    SelectAndPlayCardFromHand,
    Psychrophiles,
    SelectAndPlayPreludeCard,
    // The sub-action that older saves (before version 9) held for a generated child node.
    Response_GenerateNewChildNode,
}
