/*
 * Pays a fixed quantity of one resource, or of its production, to trigger a card's resulting
 * actions, which become child actions. When paying from stock, the shortfall can be covered by an
 * optional substitute resource, and for MegaCredit also by heat if the player's passives allow it.
 * GetCostReductionResources builds that substitute list for both the playability check and the AI
 * evaluation. EvaluateAIValueSpecific records how much of each substitute to spend in the event's
 * ResourcesToSpend. HandleGameActionEvent deducts those amounts, takes the rest from the main
 * resource, and chains HUD animations into a DOTween sequence whose end calls the callback.
 */
using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;

public class ConvertResourcePlayerAction : PlayerAction
{
    protected bool m_IsProductionResource;
    protected bool m_IsActiveWhenResourceIncreased;
    protected int m_ConvertQuantity;
    protected EResourceType m_ResourceType;
    protected EResourceType m_OptionalResourceType;
    /// <summary>
    /// Scratch list reused across calls; GetCostReductionResources clears and refills it each time.
    /// </summary>
    private List<EResourceType> m_resourceReduction = new List<EResourceType>();

    public ConvertResourcePlayerAction(int aPlayerID, int aCardID, EResourceType aResource, EResourceType aOptionalResource, bool aIsProd, bool aActiveWhenResInc, int aQuantity, List<TM_CardAction> aResultingActions = null) : base(aPlayerID)
    {
        m_ResourceType = aResource;
        m_OptionalResourceType = aOptionalResource;
        m_IsProductionResource = aIsProd;
        m_IsActiveWhenResourceIncreased = aActiveWhenResInc;
        m_ConvertQuantity = aQuantity;

        // Resulting actions are built for the same player and card as this action.
        PlayerActionCreationArgs args = new PlayerActionCreationArgs()
        {
            PlayerID = PlayerID,
            CardID = aCardID,
        };

        if (aResultingActions != null)
        {
            foreach (TM_CardAction action in aResultingActions)
            {
                PlayerAction playerAction = action.CreatePlayerAction(args);
                AddChildAction(playerAction);
            }
        }
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        TM_GameData gameData = GetEvaluableGameData(false);
        var playerBoardData = gameData.GetPlayerBoardData(PlayerID);

        // Actions flagged as active on resource increase are playable only in a generation where
        // the player's terraforming rating went up.
        if (m_IsActiveWhenResourceIncreased && playerBoardData.LastTerraformingRatingGenerationIncrease != gameData.GenerationLevel)
        {
            return false;
        }

        TM_PlayerResourceDataBank resourceBank = playerBoardData.ResourceBank;
        TM_PlayerProductionResourceData productionResourceData = resourceBank[m_ResourceType];
        // Production payments need the full quantity in production; substitutes are not counted
        // for them.
        if (m_IsProductionResource && productionResourceData.ProductionQuantity < m_ConvertQuantity)
        {
            return false;
        }
        else if (!m_IsProductionResource)
        {
            int optionalResourceCost = 0;
            TM_Game game = LorvaTor.MonoSingleton<GameManager>.Instance.Game;

            GetCostReductionResources(ref m_resourceReduction, playerBoardData);
            foreach (var type in m_resourceReduction)
            {
                // Substitutes count by their MegaCredit value, not by raw count. Example: needing
                // 10 with 4 in stock and substitutes worth 6 passes, since 4 + 6 = 10.
                optionalResourceCost += game.GetPlayerResourceToMegaCreditValue(PlayerID, type, resourceBank[type].Quantity);
            }

            if (productionResourceData.Quantity + optionalResourceCost < m_ConvertQuantity)
            {
                return false;
            }
        }

        return true;
    }

    public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
    {
        return false;
    }

    protected override float EvaluateAICostSpecific()
    {         
        var playerBoardData = GetEvaluableGameData(false).GetPlayerBoardData(PlayerID);
        var playerValues = m_PlayerDynamicValues;
        // Production payments are scaled by GenLeftMultiplier, while stock payments first subtract
        // the player's conversion discount. Example: quantity 8, discount 1 and value 2 give (8 -
        // 1) * 2 = 14.
        float resourceValue = playerValues.GetResourceValueByType(m_ResourceType, m_IsProductionResource);

        return m_IsProductionResource ?
            m_ConvertQuantity * resourceValue * playerValues.GenLeftMultiplier :
            (m_ConvertQuantity - (playerBoardData.PassiveValues.GetConversionDiscount(m_ResourceType))) * resourceValue;
    }

    public override float EvaluateAIValueSpecific()
    {
        var gameEvent = GetActionEvent();
        var playerBoardData = GetEvaluableGameData(false).GetPlayerBoardData(PlayerID);

        // The shortfall is measured against the stock of the paid resource. Each
        // substitute then covers what it can, and the amount it uses is recorded in
        // ResourcesToSpend.
        int numberRemainingneeded = m_ConvertQuantity - playerBoardData.ResourceBank[m_ResourceType].Quantity;
        // Rebuilt from the current board data so the spend plan matches the player's present
        // substitutes, drawn in list order.
        GetCostReductionResources(ref m_resourceReduction, playerBoardData);
        foreach (var type in m_resourceReduction)
        {
            numberRemainingneeded -= CardCostDecreaseController.DefineMinValue(
                numberRemainingneeded,
                type,
                playerBoardData,
                playerBoardData.ResourceBank[type].Quantity,
                out int resourceUsed);

            // Records the amount used in the substitute's own units; HandleGameActionEvent
            // converts it back into the main resource.
            ResourceHelper.AddOrUpdate(gameEvent.ResourcesToSpend, type, false, resourceUsed);
        }
        
        // Always 0; what matters here is the spend plan written into the event above.
        return 0;
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
        return new GameActionEvent(
            PlayerID,
            LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID,
            (int)EActionType.ConvertResource)
        {
            ResourcesToSpend = new List<ResourceInformation>(1),
            ResourceInfo = new ResourceInformation((int)m_ResourceType, m_IsProductionResource, m_ConvertQuantity)
        };
    }

    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        AsmoLogInfoAction(TorsaNix.Utils.AsmoLogger.Severity.Info, $"Player {aGameActionEvent.PlayerLocalID} converted {(EResourceType)aGameActionEvent.ResourceInfo.ResourceType}");
        TM_Game game = LorvaTor.MonoSingleton<GameManager>.Instance.Game;
        // Changes go to the game's board data for the event's player, while the animations use
        // this action's PlayerID.
        TM_PlayerBoardData offlinePlayerBoardData = game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);
        TM_PlayerProductionResourceData productionResourceData = offlinePlayerBoardData.ResourceBank[(EResourceType)aGameActionEvent.ResourceInfo.ResourceType];
        DG.Tweening.Sequence sequence = DG.Tweening.DOTween.Sequence();
        int remainingResourceToUse = aGameActionEvent.ResourceInfo.Quantity; //This is the total resource used to convert, including the one from action menu.

        HUD_PlayerTray playerTray = game.HUD.PlayerTray;
        for (int i = 0; i < aGameActionEvent.ResourcesToSpend.Count; i++)
        {
            var resourceInfo = aGameActionEvent.ResourcesToSpend[i];
            EResourceType type = (EResourceType)resourceInfo.ResourceType;
            int quantity = resourceInfo.Quantity;

            if (quantity > 0)
            {
                // Each unit of a substitute covers its MegaCredit conversion plus the player's
                // bonus for that type. Example: a total of 10 with 2 heat worth 1 each and no
                // bonus leaves 8 to take from the main resource.
                remainingResourceToUse -= quantity * (LorvaTor.MonoSingleton<GameManager>.Instance.DataSet.ConversionDataSet.GetMegaCreditConversionByResourceType(type) + m_PlayerPassiveValues.GetResourceBonusValue(type));
                offlinePlayerBoardData.ResourceBank[type].IncrementQuantityValue(-quantity);

                if (playerTray.IsCurrentlyDisplayingPlayer(PlayerID))
                {
                    sequence.Append(playerTray.GetResourceAnimationSequence(m_ResourceType, false, productionResourceData.Quantity, -quantity));
                }
                sequence.Append(LorvaTor.MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(PlayerID, m_ResourceType, false, -quantity));
            }
        }

        // If the substitutes cover more than the quantity, the remainder is negative and nothing
        // is taken from the main resource.
        if (remainingResourceToUse >= 0)
        {
            // The event's IsProdResource flag, not the field, decides whether production or stock
            // is reduced.
            if (aGameActionEvent.ResourceInfo.IsProdResource)
            {
                productionResourceData.IncrementProductionQuantityValue(-remainingResourceToUse);

                if (playerTray.IsCurrentlyDisplayingPlayer(PlayerID))
                {
                    sequence.Append(playerTray.GetResourceAnimationSequence(m_ResourceType, true, productionResourceData.Quantity, -remainingResourceToUse));
                }
                sequence.Append(LorvaTor.MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(PlayerID, m_ResourceType, true, -remainingResourceToUse));
            }
            else
            {
                productionResourceData.IncrementQuantityValue(-remainingResourceToUse);

                if (playerTray.IsCurrentlyDisplayingPlayer(PlayerID))
                {
                    sequence.Append(playerTray.GetResourceAnimationSequence(m_ResourceType, false, productionResourceData.Quantity, -remainingResourceToUse));
                }
                sequence.Append(LorvaTor.MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(PlayerID, m_ResourceType, false, -remainingResourceToUse));
            }
        }

        if (sequence != null)
        {
            // The data changes above are already applied; only the callback waits for the
            // animations to finish.
            sequence.AppendCallback(new DG.Tweening.TweenCallback(() =>
            {
                //The true callback is triggered when all the sequence is finished.
                if (aCallback != null)
                {
                    aCallback();
                }
            }));
        }
        else if (aCallback != null)
        {
            aCallback();
        }
    }

    /// <summary>
    /// Order matters for AI evaluation: the optional resource is listed before heat, so it is drawn
    /// first.
    /// </summary>
    private void GetCostReductionResources(ref List<EResourceType> aResourceList, TM_PlayerBoardData aPlayerBoardData)
    {
        aResourceList.Clear();
        if (m_OptionalResourceType != EResourceType.None)
        {
            aResourceList.Add(m_OptionalResourceType);
        }
        // Heat substitutes only for MegaCredit payments, and only when the player's passive values
        // allow paying with heat.
        if (m_ResourceType == EResourceType.MegaCredit && aPlayerBoardData.PassiveValues.CanPayWithHeat)
        {
            aResourceList.Add(EResourceType.Heat);
        }
    }
}
