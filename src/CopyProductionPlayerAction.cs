/*
 * Lets a player copy the production part of one of their own played cards, or of their
 * corporation, when it carries a given tag. The constructor turns the supplied increase and steal
 * effects into child actions that serve as slots. Once a source is chosen, UpdateChildActions
 * overwrites each slot's resource type, quantity and steal settings with those of the source's
 * production actions, matched by index. A human picks the source on CopyProductionScreen, fed by
 * CreateCopyProductionCardDataSet. The AI scores every copyable source by summing AI values of
 * freshly created actions and selects the best one.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// One entry offered for copying. CardId stays int.MinValue for the corporation entry, which
/// UpdateChildActions reads as the corporation, and CorporationType stays None for card entries.
/// IsCopyable marks whether the source passes the playability checks, not just whether it has
/// production.
/// </summary>
public class CopyProductionCardData
{
    public int CardId = int.MinValue;
    public ECorporationType CorporationType = ECorporationType.None;
    public List<TM_CardEffect> CardEffects;
    public List<TM_CardAction> CardActions;
    public bool IsCopyable;
}

public class CopyProductionPlayerAction : PlayerAction
{
    /// <summary>
    /// Passed to GetAllChildActionsAndSkipSpecified so that BonusPlayerAction children are left out
    /// of the collected increases and steals.
    /// </summary>
    private static readonly Type[] m_PlayerActionTypesToSkip = new Type[1] { typeof(BonusPlayerAction) };
    private ETagType m_TagType;
    /// <summary>
    /// Slots in construction order. UpdateChildActions writes into them by index, so they need at
    /// least as many entries as the chosen source has production increases and steals.
    /// </summary>
    private List<IncreaseResourcePlayerAction> m_IncreaseResourcePlayerActions;
    private List<StealResourcePlayerAction> m_StealResourcePlayerActions;
    private HashSet<CopyProductionCardData> m_CopyProductionCardDataSet;

    public CopyProductionPlayerAction(int aPlayerID, int aCardID, ETagType aTagType, List<TM_CardEffect> aIncreaseResourceEffects, List<TM_CardEffect> aStealResourceEffects) : base(aPlayerID)
    {
        m_TagType = aTagType;
        m_IncreaseResourcePlayerActions = new List<IncreaseResourcePlayerAction>(aIncreaseResourceEffects.Count);
        m_StealResourcePlayerActions = new List<StealResourcePlayerAction>(aStealResourceEffects.Count);

        PlayerActionCreationArgs args = new PlayerActionCreationArgs() { PlayerID = aPlayerID, CardID = aCardID };

        PlayerAction playerAction = null;
        // Effects whose CreatePlayerAction returns null get no slot. Each non-null result is cast
        // to the slot type.
        for (int i = 0; i < aIncreaseResourceEffects.Count; i++)
        {
            playerAction = aIncreaseResourceEffects[i].CreatePlayerAction(args);
            if (playerAction != null)
            {
                m_IncreaseResourcePlayerActions.Add((IncreaseResourcePlayerAction)playerAction);
                AddChildAction(playerAction);
            }
        }

        for (int i = 0; i < aStealResourceEffects.Count; i++)
        {
            playerAction = aStealResourceEffects[i].CreatePlayerAction(args);
            if (playerAction != null)
            {
                m_StealResourcePlayerActions.Add((StealResourcePlayerAction)playerAction);
                AddChildAction(playerAction);
            }
        }
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        // Any copyable played card makes the action playable; the corporation is checked only when
        // no card qualifies.
        foreach (CardPlayerAction cardPlayerAction in m_PlayerBoardData.CardPlayerActionHistory)
        {
            if (CanCopyProduction(cardPlayerAction))
            {
                return true;
            }
        }

        if (CanCopyProductionOfCorporation(m_PlayerBoardData.Corporation))
        {
            return true;
        }

        return false;
    }

    private bool CanCopyProduction(CardPlayerAction aCardPlayerAction)
    {
        // Card data is looked up again by id in the data set rather than read from the history
        // entry.
        TM_CardData cardData = LorvaTor.MonoSingleton<GameManager>.Instance.DataSet.GetCardById(aCardPlayerAction.CardData.CardId);
        if (!cardData.Tags.Contains(m_TagType))
        {
            return false;
        }

        // Only production increases and production steals count. A source with none of them is
        // rejected, and so is one where any of them cannot currently be played.
        List<BaseIncreaseResourcePlayerAction> increasePlayerActions = aCardPlayerAction.GetAllChildActionsAndSkipSpecified<BaseIncreaseResourcePlayerAction>(m_PlayerActionTypesToSkip);
        increasePlayerActions.RemoveAll(a => !a.IsProdResource);
        List<StealResourcePlayerAction> stealPlayerActions = aCardPlayerAction.GetAllChildActionsAndSkipSpecified<StealResourcePlayerAction>(m_PlayerActionTypesToSkip);
        stealPlayerActions.RemoveAll(a => !a.IsProduction);

        if (increasePlayerActions.Count <= 0 && stealPlayerActions.Count <= 0)
        {
            return false;
        }

        if (increasePlayerActions.Exists(p => !p.CanPlayAction(false)) || stealPlayerActions.Exists(p => !p.CanPlayAction(false)))
        {
            return false;
        }

        return true;
    }

    private bool CanCopyProductionOfCorporation(ECorporationType aCorporationType)
    {
        TM_CorporationDataInfo corporationDataInfo = LorvaTor.MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(aCorporationType);
        if (!corporationDataInfo.Tags.Contains(m_TagType))
        {
            return false;
        }

        // The corporation gets no playability test: any production effect among its starting
        // effects is enough.
        List<TM_CardEffect> increasePlayerActions = GetProductionEffects(corporationDataInfo.StartingEffects);
        if (increasePlayerActions.Count > 0)
        {
            return true;
        }

        return false;
    }

    public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
    {
        // Input is needed until a source has been written into ChosenCards.
        return aGameActionEvent.ChosenCards.Count == 0;
    }

    public override void AskUserForInput(Action aCallback)
    {
        SetEndOfPlayCallback(aCallback);

        // Add own guys and corp
        m_CopyProductionCardDataSet = CreateCopyProductionCardDataSet();

        // The set is kept in a field and handed to the screen, which reports the selected CardId
        // back to OnCardSelected.
        CopyProductionInitInfo initInfo = new CopyProductionInitInfo();
        initInfo.CopyCardProductionDataSet = m_CopyProductionCardDataSet;
        initInfo.Callback = OnCardSelected;
        LorvaTor.MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.CopyProductionScreen, "", initInfo);
    }

    private HashSet<CopyProductionCardData> CreateCopyProductionCardDataSet()
    {
        HashSet<CopyProductionCardData> cardCopyProductionSet = new HashSet<CopyProductionCardData>();

        // Add own guys and corp
        foreach (CardPlayerAction cardAction in m_PlayerBoardData.CardPlayerActionHistory)
        {
            int cardId = cardAction.CardData.CardId;
            TM_CardData cardData = cardAction.CardData;

            if (!cardData.Tags.Contains(m_TagType))
            {
                continue;
            }

            // Only immediate effects are scanned, starting with no parent effect.
            List<TM_CardEffect> effects = GetProductionEffects(cardData.ImmediateEffects, null);
            List<TM_CardAction> actions = GetProductionActions(cardData);

            // Cards with production effects or actions are listed even when not copyable;
            // IsCopyable tells the screen whether each can be chosen.
            if (effects.Count != 0 || actions.Count != 0)
            {
                CopyProductionCardData copyProductionCardData = new CopyProductionCardData
                {
                    CardId = cardId,
                    CardEffects = effects,
                    CardActions = actions,
                    IsCopyable = CanCopyProduction(cardAction)
                };

                cardCopyProductionSet.Add(copyProductionCardData);
            }
        }

        // The corporation entry leaves CardId at int.MinValue and CardActions null.
        TM_CorporationDataInfo corporationDataInfo = LorvaTor.MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(m_PlayerBoardData.Corporation);
        if (corporationDataInfo.Tags.Contains(m_TagType))
        {
            List<TM_CardEffect> effects = GetProductionEffects(corporationDataInfo.StartingEffects);

            if (effects.Count > 0)
            {
                CopyProductionCardData copyProductionCardData = new CopyProductionCardData()
                {
                    CorporationType = m_PlayerBoardData.Corporation,
                    CardEffects = effects,
                    IsCopyable = CanCopyProductionOfCorporation(m_PlayerBoardData.Corporation)
                };

                cardCopyProductionSet.Add(copyProductionCardData);
            }
        }

        return cardCopyProductionSet;
    }

    /// <summary>
    /// Keeps only production increases among the card's actions. If any of them would push
    /// production below its minimum, the whole result is empty, so that card offers no actions.
    /// Example: production 0, minimum -5 and value -6 give -6 &lt; -5, so the list is empty.
    /// </summary>
    private List<TM_CardAction> GetProductionActions(TM_CardData aCardData)
    {
        List<TM_CardAction> productionActions = new List<TM_CardAction>();
        for (int i = 0; i < aCardData.Actions.Count; i++)
        {
            TM_CardAction cardAction = aCardData.Actions[i];
            ECardAction actionType = cardAction.ActionType;

            switch (actionType)
            {
                case ECardAction.IncreaseResource:
                    IncreaseResourceAction increaseResourceAction = cardAction as IncreaseResourceAction;
                    if (!increaseResourceAction.IsResourceProduction)
                    {
                        // Non-production increases are skipped; action types without a case are
                        // ignored.
                        continue;
                    }

                    TM_PlayerProductionResourceData productionResourceData = m_PlayerBoardData.ResourceBank[increaseResourceAction.ResourceType];
                    var currentQuantity = productionResourceData.ProductionQuantity;
                    var minimumValue = productionResourceData.MinimumProduction;
                    if (currentQuantity + increaseResourceAction.Value < minimumValue)
                    {
                        return new List<TM_CardAction>();
                    }

                    productionActions.Add(cardAction);
                    break;
            }
        }

        return productionActions;
    }

    /// <summary>
    /// Collects production increases and production steals, descending into GainOnTag effects. For
    /// a nested increase, the GainOnTag parent is added in its place. A below-minimum increase
    /// empties the result of its own level only: at the top it discards everything, but in a nested
    /// call the parent keeps what it already collected.
    /// </summary>
    private List<TM_CardEffect> GetProductionEffects(List<TM_CardEffect> aCardEffects, TM_CardEffect aParentEffect = null)
    {
        List<TM_CardEffect> productionEffects = new List<TM_CardEffect>();
        for (int i = 0; i < aCardEffects.Count; i++)
        {
            TM_CardEffect cardEffect = aCardEffects[i];
            ECardEffect effectType = cardEffect.EffectType;

            switch (effectType)
            {
                case ECardEffect.GainOnTag:
                    GainOnTagEffect gainOnTagEffect = cardEffect as GainOnTagEffect;
                    // Recursion passes the GainOnTag effect as the parent, so its nested
                    // production increases are recorded as that effect.
                    if (gainOnTagEffect.GainedEffects.Count > 0)
                    {
                        productionEffects.AddRange(GetProductionEffects(gainOnTagEffect.GainedEffects, cardEffect));
                    }
                    break;
                case ECardEffect.IncreaseResource:
                    IncreaseResourceEffect increaseResourceEffect = cardEffect as IncreaseResourceEffect;
                    if (!increaseResourceEffect.IsResourceProduction)
                    {
                        continue;
                    }

                    TM_PlayerProductionResourceData productionResourceData = m_PlayerBoardData.ResourceBank[increaseResourceEffect.ResourceType];
                    var currentQuantity = productionResourceData.ProductionQuantity;
                    var minimumValue = productionResourceData.MinimumProduction;
                    if (currentQuantity + increaseResourceEffect.Value < minimumValue)
                    {
                        return new List<TM_CardEffect>();
                    }

                    // A GainOnTag holding two production increases therefore appears twice in the
                    // result.
                    if (aParentEffect != null)
                    {
                        productionEffects.Add(aParentEffect);
                    }
                    else
                    {
                        productionEffects.Add(cardEffect);
                    }
                    break;
                case ECardEffect.StealResource:
                    StealResourceEffect stealResourceEffect = cardEffect as StealResourceEffect;
                    if (!stealResourceEffect.IsResourceProduction)
                    {
                        continue;
                    }

                    // Steals are added as themselves, with no minimum check, even when nested
                    // inside a GainOnTag.
                    productionEffects.Add(cardEffect);
                    break;
            }
        }

        return productionEffects;
    }

    private void OnCardSelected(int aCardSelected)
    {
        GameActionEvent gameActionEvent = GetActionEvent();
        // Replaces any earlier choice and fills the slots before the stored callback runs.
        gameActionEvent.ChosenCards = new List<int> { aCardSelected };
        UpdateChildActions(gameActionEvent);

        ConsumeEndOfPlayCallback();
    }

    private void UpdateChildActions(GameActionEvent aGameActionEvent)
    {
        // Only the first chosen card is used. int.MinValue selects the corporation, matching
        // CopyProductionCardData's default CardId.
        int cardSelected = aGameActionEvent.ChosenCards[0];
        TM_PlayerBoardData offlinePlayerBoardData = LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);
        if (cardSelected == int.MinValue) // Corporation
        {
            TM_CorporationDataInfo corporationDataInfo = LorvaTor.MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(m_PlayerBoardData.Corporation);
            List<TM_CardEffect> cardEffects = GetProductionEffects(corporationDataInfo.StartingEffects);
            int increasePlayerActionIndex = 0;
            // Only IncreaseResourceEffect entries fill slots. GainOnTag parents and steals
            // returned by GetProductionEffects are passed over, so no steal slot is written for a
            // corporation.
            foreach (TM_CardEffect cardEffect in cardEffects)
            {
                if (cardEffect is IncreaseResourceEffect)
                {
                    IncreaseResourceEffect increaseResourceEffect = (IncreaseResourceEffect)cardEffect;
                    // A temporary action is built only to carry the effect's type, production flag
                    // and value into the next slot.
                    IncreaseResourcePlayerAction increasePlayerAction = new IncreaseResourcePlayerAction(
                        m_PlayerBoardData.PlayerLocalID,
                        increaseResourceEffect.ResourceType,
                        increaseResourceEffect.IsResourceProduction,
                        increaseResourceEffect.Value);

                    IncreaseResourcePlayerAction copyIncreaseResourcePlayerAction = m_IncreaseResourcePlayerActions[increasePlayerActionIndex];
                    CopyIncreaseResourcePlayerAction(increasePlayerAction, copyIncreaseResourcePlayerAction);
                    increasePlayerActionIndex++;
                }
            }
        }
        else
        {
            // The played card's action instance is fetched from the player's action bank by card
            // id, and its production children are copied slot by slot in order.
            PlayerAction cardPlayerAction = offlinePlayerBoardData.PlayerActionBank.GetRemovedCardPlayerAction(cardSelected);
            List<BaseIncreaseResourcePlayerAction> increasePlayerActions = cardPlayerAction.GetAllChildActionsAndSkipSpecified<BaseIncreaseResourcePlayerAction>(m_PlayerActionTypesToSkip);
            // These filters match CanCopyProduction, so the copied children are the same ones
            // checked there.
            increasePlayerActions.RemoveAll(a => !a.IsProdResource);
            for (int i = 0; i < increasePlayerActions.Count; i++)
            {
                BaseIncreaseResourcePlayerAction increaseResourcePlayerAction = increasePlayerActions[i];
                IncreaseResourcePlayerAction copyIncreaseResourcePlayerAction = m_IncreaseResourcePlayerActions[i];
                CopyIncreaseResourcePlayerAction(increaseResourcePlayerAction, copyIncreaseResourcePlayerAction);
            }
            List<StealResourcePlayerAction> stealPlayerActions = cardPlayerAction.GetAllChildActionsAndSkipSpecified<StealResourcePlayerAction>(m_PlayerActionTypesToSkip);
            stealPlayerActions.RemoveAll(a => !a.IsProduction);
            for (int i = 0; i < stealPlayerActions.Count; i++)
            {
                StealResourcePlayerAction stealResourcePlayerAction = stealPlayerActions[i];
                StealResourcePlayerAction copyStealResourcePlayerAction = m_StealResourcePlayerActions[i];
                CopyStealResourcePlayerAction(stealResourcePlayerAction, copyStealResourcePlayerAction);
            }
        }
    }

    private void CopyIncreaseResourcePlayerAction(BaseIncreaseResourcePlayerAction aOriginalIncrease, IncreaseResourcePlayerAction aCopyIncrease)
    {
        // Quantity, resource type and production flag all come from the original.
        aCopyIncrease.SetQuantity(aOriginalIncrease.Quantity);
        aCopyIncrease.SetResourceType(aOriginalIncrease.ResourceType, aOriginalIncrease.IsProdResource);
    }

    private void CopyStealResourcePlayerAction(StealResourcePlayerAction aOriginalSteal, StealResourcePlayerAction aCopySteal)
    {
        // Besides the resource type, the steal amount, keep flag and possible victims are taken
        // over.
        aCopySteal.SetResourceType(aOriginalSteal.ResourceType, aOriginalSteal.IsProduction);
        aCopySteal.Amount = aOriginalSteal.Amount;
        aCopySteal.IsKeepResource = aOriginalSteal.IsKeepResource;
        aCopySteal.PossibleVictims = aOriginalSteal.PossibleVictims;
    }

    protected override float EvaluateAICostSpecific()
    {
        return 0;
    }

    public override float EvaluateAIValueSpecific()
    {
        // Rebuilds the candidate set from current board data before scoring.
        m_CopyProductionCardDataSet = CreateCopyProductionCardDataSet();

        float aiValue = 0;
        int id = -1;
        foreach (CopyProductionCardData copyProductionCardData in m_CopyProductionCardDataSet)
        {
            if (copyProductionCardData.IsCopyable)
            {
                float cardAIValue = 0;
                // The corporation entry passes CardId int.MinValue into the creation args.
                PlayerActionCreationArgs playerActionCreationArgs = new PlayerActionCreationArgs() { PlayerID = PlayerID, CardID = copyProductionCardData.CardId };
                for (int i = 0; i < copyProductionCardData.CardEffects.Count; i++)
                {
                    // Fresh actions are created only to be scored and are not added as children.
                    PlayerAction playerAction = copyProductionCardData.CardEffects[i].CreatePlayerAction(playerActionCreationArgs);
                    cardAIValue += playerAction.GetAIValue();
                }

                if (copyProductionCardData.CardActions != null)
                {
                    for (int i = 0; i < copyProductionCardData.CardActions.Count; i++)
                    {
                        PlayerAction playerAction = copyProductionCardData.CardActions[i].CreatePlayerAction(playerActionCreationArgs);
                        if (playerAction != null)
                        {
                            cardAIValue += playerAction.GetAIValue();
                        }
                    }
                }

                // Only a strictly positive total beats the starting 0, and ties keep the source
                // met earlier in enumeration. Example: totals 3, 5, 5 select the second source.
                if (aiValue < cardAIValue)
                {
                    aiValue = cardAIValue;
                    id = copyProductionCardData.CardId;
                }
            }
        }

        // With no positive source, nothing is selected and 0 is returned. Otherwise OnCardSelected
        // writes the winner into the event and the slots.
        if (id != -1)
        {
            OnCardSelected(id);
        }

        return aiValue;
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
        return new GameActionEvent(
            PlayerID,
            LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID,
            (int)EActionType.CopyProduction);
    }

    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        // Slots are rewritten from the event itself, so the child actions match ChosenCards
        // whichever path made the choice.
        UpdateChildActions(aGameActionEvent);

        if (aCallback != null)
        {
            aCallback();
        }
    }

    /// <summary>
    /// Applies a change to stock or production on m_PlayerBoardData. When the change is non-zero
    /// and the current player is not an opponent, it also animates the change on the player tray.
    /// The callback is handed only to that animation, so it is not invoked here in the other cases.
    /// </summary>
    private void HandleIncreaseResource(EResourceType aResourceType, bool aIsResourceProduction, int aQuantity, TM_PlayerBoardData aPlayerBoardDataProxy, Action aCallback)
    {
        TM_PlayerProductionResourceData productionResourceData = m_PlayerBoardData.ResourceBank[aResourceType];
        if (aIsResourceProduction)
        {
            productionResourceData.IncrementProductionQuantityValue(aQuantity);
            // Example: a +2 production change for a local player animates from the new production
            // value with a delta of 2.
            if (aQuantity != 0 && !LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayer.IsOpponent())
            {
                LorvaTor.MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.TriggerResourceAnimation(aResourceType, aIsResourceProduction, productionResourceData.ProductionQuantity, aQuantity, aCallback);
            }
        }
        else
        {
            productionResourceData.IncrementQuantityValue(aQuantity);
            if (aQuantity != 0 && !LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayer.IsOpponent())
            {
                LorvaTor.MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.TriggerResourceAnimation(aResourceType, aIsResourceProduction, productionResourceData.Quantity, aQuantity, aCallback);
            }
        }
    }
}
