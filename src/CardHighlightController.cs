/*
 * Works out which parts of the HUD a card would touch and turns their highlights on or off. The
 * abstract base holds counters and per-type amount maps, and DispatchHighlights calls one
 * highlight method for each category that has data. CardHighlightController fills that state in
 * its constructor from what the card gives: immediate effects, actions, passive effects and
 * victory points. MissingRequirementHighlightController fills it from failed mandatory actions,
 * invalid requirements and unaffordability, and overrides several methods to show missing items
 * instead. State is built once during construction and never cleared, so the same object can
 * switch the highlights on and later off.
 */
using System.Collections.Generic;
using LorvaTor;
using UnityEngine;

public abstract class BaseCardHighlightController
{

    /// <summary>
    /// Counters summed while a subclass constructor scans the card. DispatchHighlights treats each
    /// one as a category to highlight when it is positive, or, for victory points, when it is
    /// non-zero.
    /// </summary>
    protected int m_NumCardResources = 0;
    protected int m_NumTerraformingRating = 0;
    protected int m_NumTags = 0;
    protected int m_NumVP = 0;
    protected int m_NumBlueActions = 0;
    protected int m_NumPassiveEffects = 0;

    /// <summary>
    /// Amounts per type, summed through the Add helpers. Plain and production resources are kept
    /// apart so the player tray can highlight each kind separately.
    /// </summary>
    protected Dictionary<EResourceType, int> m_Resources = new Dictionary<EResourceType, int>();
    protected Dictionary<EResourceType, int> m_ProductionResources = new Dictionary<EResourceType, int>();
    protected Dictionary<EGlobalParameter, int> m_GlobalParameters = new Dictionary<EGlobalParameter, int>();

    /// <summary>
    /// The base constructor ignores its arguments and sets nothing; subclass constructors run after
    /// it and do all the scanning.
    /// </summary>
    public BaseCardHighlightController(int aPlayerID, TM_CardData aCardData)
    {
    }

    /// <summary>
    /// Maps are tested only by entry count, so an entry whose summed amount is zero still triggers
    /// its highlight. Victory points use != 0, so a negative total such as -2 is highlighted and
    /// passed on, while terraforming rating needs a positive total.
    /// </summary>
    public void DispatchHighlights(bool aHighlight)
    {
        if (m_Resources.Count > 0)
        {
            HighlightResources(aHighlight);
        }

        if (m_ProductionResources.Count > 0)
        {
            HighlightProductionResources(aHighlight);
        }

        if (m_GlobalParameters.Count > 0)
        {
            HighlightGlobalParameters(aHighlight);
        }

        if (m_NumBlueActions > 0)
        {
            HighlightBlueCardActions(aHighlight);
        }

        if (m_NumPassiveEffects > 0)
        {
            HighlightPassiveEffects(aHighlight);
        }

        if (m_NumCardResources > 0)
        {
            HighlightCardResources(aHighlight);
        }

        if (m_NumTags > 0)
        {
            HighlightTags(aHighlight);
        }

        if (m_NumVP != 0)
        {
            HighlightVictoryPoints(aHighlight);
        }
        
        if (m_NumTerraformingRating > 0)
        {
            HighlightTerraformingRating(aHighlight);
        }

    }

    protected virtual void HighlightResources(bool aHighlight)
    {
        MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.HighlightResources(aHighlight, false, m_Resources);
    }

    protected virtual void HighlightProductionResources(bool aHighlight)
    {
        MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.HighlightResources(aHighlight, true, m_ProductionResources);
    }

    /// <summary>
    /// Makes one HUD call per global parameter, passing that parameter's summed amount.
    /// </summary>
    protected virtual void HighlightGlobalParameters(bool aHighlight)
    {
        foreach (KeyValuePair<EGlobalParameter, int> pair in m_GlobalParameters)
        {
            MonoSingleton<GameManager>.Instance.Game.HUD.ShowAffectedGlobalParams(pair.Key, aHighlight, pair.Value);
        }
    }

    /// <summary>
    /// Does nothing here; only MissingRequirementHighlightController overrides it, and only that
    /// class adds to m_NumTags.
    /// </summary>
    protected virtual void HighlightTags(bool aHighlight)
    {

    }

    protected virtual void HighlightBlueCardActions(bool aHighlight)
    {
        MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.HighlightCardActions(aHighlight);
    }

    protected virtual void HighlightPassiveEffects(bool aHighlight)
    {
        MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.HighlightCardEffects(aHighlight);
    }

    protected virtual void HighlightCardResources(bool aHighlight)
    {
        MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.HighlightCardResources(aHighlight);
    }

    protected virtual void HighlightVictoryPoints(bool aHighlight)
    {
        // Passes the summed total, which may be negative, to the tray.
        MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.HighlightVictoryPoints(aHighlight, m_NumVP);
    }

    protected virtual void HighlightTerraformingRating(bool aHighlight)
    {
        // Unlike the other methods, this targets the current player tab and passes no amount, only
        // the on or off flag.
        MonoSingleton<GameManager>.Instance.Game.HUD.CurrentPlayerTab.HighlightTerraformingRating(aHighlight);
    }

    /// <summary>
    /// Adds a new key or accumulates into the existing one, so adding OceanLevel with 1 twice
    /// leaves 2. Negative amounts are summed as well.
    /// </summary>
    protected void AddGlobalParamToDictionary(EGlobalParameter aGlobalParameter, int aAmount)
    {
        if (!m_GlobalParameters.ContainsKey(aGlobalParameter))
        {
            m_GlobalParameters.Add(aGlobalParameter, aAmount);
        }
        else
        {
            m_GlobalParameters[aGlobalParameter] += aAmount;
        }
    }

    /// <summary>
    /// The production flag picks which map is used. Repeated calls for the same type add up, so
    /// adding +2 and then -1 leaves 1.
    /// </summary>
    protected void AddResourceToDictionary(EResourceType aResourceType, bool aIsProduction, int aAmount)
    {
        if (aIsProduction)
        {
            if (!m_ProductionResources.ContainsKey(aResourceType))
            {
                m_ProductionResources.Add(aResourceType, aAmount);
            }
            else
            {
                m_ProductionResources[aResourceType] += aAmount;
            }
        }
        else
        {
            if (!m_Resources.ContainsKey(aResourceType))
            {
                m_Resources.Add(aResourceType, aAmount);
            }
            else
            {
                m_Resources[aResourceType] += aAmount;
            }
        }
    }

}

/// <summary>
/// Collects what a card gives for one player from its immediate effects, non-blue actions, passive
/// effect count and victory points, all at construction time.
/// </summary>
public class CardHighlightController : BaseCardHighlightController
{
    private int m_PlayerID;

    public CardHighlightController(int aPlayerID, TM_CardData aCardData)
        : base(aPlayerID, aCardData)
    {
        // Stored before the searches because the quantity calculators used in SearchActions,
        // SearchEffects and HandleVPEffect need the player id.
        m_PlayerID = aPlayerID;

        // search for resources to highlight
        SearchEffects(aCardData.ImmediateEffects);
        SearchActions(aCardData.Actions);
        // Passive effects are only counted, not inspected; any count above zero turns on the
        // tray's card effect highlight.
        m_NumPassiveEffects += aCardData.PassiveEffects.Count;

        if (aCardData.VictoryPointEffect != null)
        {
            HandleVPEffect(aCardData.CardId, aCardData.VictoryPointEffect);
        }
    }

    /// <summary>
    /// Effects scored from resources on the card add a flat 1, so the VP highlight shows without a
    /// score. Other kinds add the calculator's value for this player and card; for example, a
    /// result of 3 makes m_NumVP 3.
    /// </summary>
    private void HandleVPEffect(int aCardID, IncreaseVictoryPointEffect aVPEffect)
    {
        if (aVPEffect.VPEffect == ECardVPEffect.MustHaveAtLeastXResourcesOnCard
            || aVPEffect.VPEffect == ECardVPEffect.ByCardResource)
        {
            m_NumVP += 1;
            return;
        }

        m_NumVP += VictoryPointCalculator.CalculateVictoryPoints(m_PlayerID, aCardID, aVPEffect);
    }

    /// <summary>
    /// Blue player actions are only counted, for the tray's card action highlight. Other actions
    /// add to the maps by type, and types not listed in the switch contribute nothing.
    /// </summary>
    private void SearchActions(List<TM_CardAction> aCardActions)
    {
        for (int i = 0; i < aCardActions.Count; ++i)
        {
            if (aCardActions[i].IsBluePlayerAction)
            {
                m_NumBlueActions += 1;
            }
            else
            {
                ECardAction aActionType = aCardActions[i].ActionType;
                switch (aActionType)
                {
                    case ECardAction.IncreaseResource:
                        {
                            // The as cast depends on ActionType naming this concrete class; as
                            // yields null for any other class.
                            IncreaseResourceAction increaseResourceAction = aCardActions[i] as IncreaseResourceAction;
                            AddResourceToDictionary(increaseResourceAction.ResourceType, increaseResourceAction.IsResourceProduction, increaseResourceAction.Value);
                            break;
                        }
                    case ECardAction.IncreaseGlobalParameter:
                        {
                            IncreaseGlobalParameterAction increaseGlobalParameterAction = aCardActions[i] as IncreaseGlobalParameterAction;
                            AddGlobalParamToDictionary(increaseGlobalParameterAction.GlobalResourceType, increaseGlobalParameterAction.Value);
                            break;
                        }
                    case ECardAction.IncreaseTerraforming:
                        {
                            IncreaseTerraformingRatingAction increaseTerraformingRatingAction = aCardActions[i] as IncreaseTerraformingRatingAction;
                            m_NumTerraformingRating += increaseTerraformingRatingAction.Value;
                            break;
                        }
                    case ECardAction.AddTile:
                        {
                            AddTileAction addTileAction = aCardActions[i] as AddTileAction;
                            // Only a mining area tile adds anything: one production each of
                            // titanium and steel, with no amounts taken from the action.
                            if (addTileAction.TileType == EGridTileType.MiningArea)
                            {
                                // Should be take modifications to this into account?
                                // Thats the only action in the game and the modifications does not affect the actions.
                                AddResourceToDictionary(EResourceType.Titanium, true, 1);
                                AddResourceToDictionary(EResourceType.Steel, true, 1);
                            }
                            break;
                        }
                    case ECardAction.GainForTilesInPlay:
                        {
                            GainForTilesInPlayAction gainForTilesInPlayAction = aCardActions[i] as GainForTilesInPlayAction;
                            // The amount is the tile count the calculator finds for this player
                            // when the controller is built, not a stored value.
                            AddResourceToDictionary(gainForTilesInPlayAction.ResourceTypeToGain, gainForTilesInPlayAction.IsProductionResource, 
                                PlayerActionQuantityCalculator.CalculateQuantityByTilesOnBoard(gainForTilesInPlayAction.Target, gainForTilesInPlayAction.GridTileType, m_PlayerID, gainForTilesInPlayAction.IsMarsOnly));
                            break;
                        }
                }
            }
        }
    }

    /// <summary>
    /// Recurses into nested effect lists, so every branch of an action choice and both sides of a
    /// spend-to-gain are summed into the same maps. The highlight shows their union, not a single
    /// branch.
    /// </summary>
    private void SearchEffects(List<TM_CardEffect> aCardEffects)
    {
        for (int i = 0; i < aCardEffects.Count; ++i)
        {
            ECardEffect effectType = aCardEffects[i].EffectType;
            switch (effectType)
            {   
                case ECardEffect.IncreaseResource:
                    {
                        IncreaseResourceEffect increaseResourceEffect = aCardEffects[i] as IncreaseResourceEffect;
                        AddResourceToDictionary(increaseResourceEffect.ResourceType, increaseResourceEffect.IsResourceProduction, increaseResourceEffect.Value);
                        break;
                    }
                case ECardEffect.IncreaseTerraformingRating:
                    {
                        IncreaseTerraformingRatingEffect increaseTerraformingRatingEffect = aCardEffects[i] as IncreaseTerraformingRatingEffect;
                        m_NumTerraformingRating += increaseTerraformingRatingEffect.Value;
                        break;
                    }
                case ECardEffect.AddCardToResource:
                    {
                        AddResourceToCardEffect addResourceToCardEffect = aCardEffects[i] as AddResourceToCardEffect;
                        m_NumCardResources += addResourceToCardEffect.Value;
                        break;
                    }
                case ECardEffect.ActionChoice:
                    {
                        ActionChoiceEffect actionChoiceEffect = aCardEffects[i] as ActionChoiceEffect;
                        SearchEffects(actionChoiceEffect.ChoiceEffects);
                        break;
                    }
                case ECardEffect.NitrogenRichAsteroid:
                    {
                        // Adds a fixed one plant production, with nothing read from the effect.
                        AddResourceToDictionary(EResourceType.Plant, true, 1);
                        break;
                    }
                case ECardEffect.SpendToGain:
                    {
                        SpendToGainEffect spendToGainEffect = aCardEffects[i] as SpendToGainEffect;
                        SearchEffects(spendToGainEffect.SpendingEffects);
                        SearchEffects(spendToGainEffect.ResultingEffects);
                        break;
                    }
                case ECardEffect.ConvertResource:
                    {
                        ConvertResourceEffect convertResourceEffect = aCardEffects[i] as ConvertResourceEffect;
                        // Marks the converted resource's production with -1 and the received
                        // resource's production with +1, both fixed values.
                        AddResourceToDictionary(convertResourceEffect.ResourceToConvert, true, -1);
                        AddResourceToDictionary(convertResourceEffect.ResourceToReceive, true, +1);
                        break;
                    }
                case ECardEffect.GainOnTag:
                    {
                        GainOnTagEffect gainOnTagEffect = aCardEffects[i] as GainOnTagEffect;
                        // Only IncreaseResource and IncreaseTerraformingRating gained effects are
                        // counted. Reusing effectType here does not affect the outer switch, whose
                        // case is already chosen.
                        for (int j = 0; j < gainOnTagEffect.GainedEffects.Count; ++j)
                        {
                            effectType = gainOnTagEffect.GainedEffects[j].EffectType;
                            switch (effectType)
                            {
                                case ECardEffect.IncreaseResource:
                                    {
                                        IncreaseResourceEffect increaseResourceEffect = gainOnTagEffect.GainedEffects[j] as IncreaseResourceEffect;
                                        // With CalculateWithTags, the amount is the tag quantity
                                        // alone and the effect's Value is not applied; otherwise
                                        // the Value is used as is.
                                        if (gainOnTagEffect.CalculateWithTags)
                                        {
                                            AddResourceToDictionary(increaseResourceEffect.ResourceType, increaseResourceEffect.IsResourceProduction,
                                            PlayerActionQuantityCalculator.CalculateQuantityByPlayerTags(gainOnTagEffect.Target, gainOnTagEffect.RequiredTags, m_PlayerID, gainOnTagEffect.EnabledWildTags));
                                        }
                                        else
                                        {
                                            AddResourceToDictionary(increaseResourceEffect.ResourceType, increaseResourceEffect.IsResourceProduction, increaseResourceEffect.Value);
                                        }
                                        break;
                                    }
                                case ECardEffect.IncreaseTerraformingRating:
                                    {
                                        IncreaseTerraformingRatingEffect increaseTerraformingRatingEffect = gainOnTagEffect.GainedEffects[j] as IncreaseTerraformingRatingEffect;
                                        // Tags are counted for this player only and scaled by
                                        // Value, so three matching tags and a Value of 1 add 3 to
                                        // terraforming rating.
                                        m_NumTerraformingRating += PlayerActionQuantityCalculator.CalculateQuantityByPlayerTags(gainOnTagEffect.RequiredTags,
                                            new List<int> { m_PlayerID }, m_PlayerID, gainOnTagEffect.EnabledWildTags) * increaseTerraformingRatingEffect.Value;
                                        break;
                                    }
                            }
                        }
                        break;
                    }
            }
        }
    }
}

/// <summary>
/// Collects what is missing before a card can be played, and overrides the resource, production,
/// global parameter and tag highlights with their missing-item versions.
/// </summary>
public class MissingRequirementHighlightController : BaseCardHighlightController
{
    /// <summary>
    /// Set when a failed tile-count requirement is not about oceans. DispatchHighlights does not
    /// read it; it only carries that result out to callers.
    /// </summary>
    public bool CardTopTabComponent { get; protected set; }

    public MissingRequirementHighlightController(int aPlayerID, TM_CardData aCardData, bool aCanAffordCard)
        : base(aPlayerID, aCardData)
    {
        // Process all possible failed actions
        CardPlayerAction aCardAction = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerID).PlayerActionBank.GetCardPlayerAction(aCardData.CardId);
        SearchFailedActions(aCardAction);

        // Process all possible missing requirements
        SearchFailedRequirements(aCardData.Requirements);

        // Check economy constrains
        if (!aCanAffordCard)
        {
            // A fixed -1 rather than a shortfall amount. It makes the plain resource map
            // non-empty, so the missing-resource highlight runs for megacredits.
            AddResourceToDictionary(EResourceType.MegaCredit, false, -1);
        }
    }

    /// <summary>
    /// Valid requirements are skipped. Global parameter failures record a fixed 1, ocean tile
    /// counts become an OceanLevel entry, other tile counts only set CardTopTabComponent, and tag
    /// and production failures add the requirement's Value. Other requirement types are ignored.
    /// </summary>
    private void SearchFailedRequirements(List<TM_CardRequirement> aRequirements)
    {
        for (int i = 0; i < aRequirements.Count; ++i)
        {
            if (!aRequirements[i].IsValid())
            {
                ECardRequirement aReqType = aRequirements[i].RequirementType;
                switch (aReqType)
                {
                    case ECardRequirement.GlobalParameterValue:
                        {
                            GlobalParameterRequirement globalParameterRequirement = aRequirements[i] as GlobalParameterRequirement;
                            AddGlobalParamToDictionary(globalParameterRequirement.GlobalParameter, 1);
                            break;
                        }
                    case ECardRequirement.TilePlacedQuantity:
                        {
                            AmountTilePlacedRequirement amountTilePlacedRequirement = aRequirements[i] as AmountTilePlacedRequirement;
                            if (amountTilePlacedRequirement.TileType == EGridTileType.Ocean)
                            {
                                AddGlobalParamToDictionary(EGlobalParameter.OceanLevel, 1);
                            }
                            else
                            {
                                CardTopTabComponent = true;
                            }
                            break;
                        }
                    case ECardRequirement.Tags:
                        {
                            TagRequirement tagRequirement = aRequirements[i] as TagRequirement;
                            m_NumTags += tagRequirement.Value;
                            break;
                        }
                    case ECardRequirement.ResourceProductionRequirement:
                        {
                            ResourceProductionRequirement resourceProductionRequirement = aRequirements[i] as ResourceProductionRequirement;
                            AddResourceToDictionary(resourceProductionRequirement.ResourceType, true, resourceProductionRequirement.Value);
                            break;
                        }
                }
            }
        }
    }

    /// <summary>
    /// Depth-first over the action tree. A child counts as failed when it cannot be played and its
    /// parent is mandatory. The recursion still enters every child, so a failing child under an
    /// optional parent is skipped, but its own children are checked against that child's mandatory
    /// flag.
    /// </summary>
    private void SearchFailedActions(PlayerAction aPlayerAction)
    {
        for (int i = 0; i < aPlayerAction.ChildActions.Count; ++i)
        {
            if (!aPlayerAction.ChildActions[i].CanPlayAction(false) && aPlayerAction.IsMandatory)
            {
                HandleFailedAction(aPlayerAction.ChildActions[i]);
            }

            SearchFailedActions(aPlayerAction.ChildActions[i]);
        }
    }

    private void HandleFailedAction(PlayerAction aPlayerAction)
    {
        // Only IncreaseResourcePlayerAction is recorded, with its Quantity under plain or
        // production resources; other failed actions are only logged.
        if (aPlayerAction is IncreaseResourcePlayerAction)
        {
            IncreaseResourcePlayerAction increaseResourcePlayerAction = aPlayerAction as IncreaseResourcePlayerAction;
            AddResourceToDictionary(increaseResourcePlayerAction.ResourceType, increaseResourcePlayerAction.IsProdResource, increaseResourcePlayerAction.Quantity);
        }
        else
        {
            Debug.Log("[CardHighlightController-HandleFailedAction] Action not handled: " + aPlayerAction.GetActionNameInfo());
        }
    }

    protected override void HighlightTags(bool aHighlight)
    {
        MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.HighlightMissingTags(aHighlight);
    }

    protected override void HighlightGlobalParameters(bool aHighlight)
    {
        foreach (KeyValuePair<EGlobalParameter, int> pair in m_GlobalParameters)
        {
            // Unlike the base, the summed amount is not passed, only which parameter is missing.
            MonoSingleton<GameManager>.Instance.Game.HUD.ShowMissingGlobalParams(pair.Key, aHighlight);
        }
    }

    protected override void HighlightResources(bool aHighlight)
    {
        // Sends the same maps to the tray's missing-resource highlight, including the -1
        // MegaCredit entry from an unaffordable card.
        MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.HighlightMissingRequiredResources(aHighlight, false, m_Resources);
    }

    protected override void HighlightProductionResources(bool aHighlight)
    {
        MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.HighlightMissingRequiredResources(aHighlight, true, m_ProductionResources);
    }
}
