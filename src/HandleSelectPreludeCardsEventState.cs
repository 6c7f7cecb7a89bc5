using System.Collections.Generic;

using RentaBex.WelviNor.Game.Domain.GameState.Events;

using UnityEngine;
using System;

using LorvaTor;

[Serializable]
[CreateAssetMenu(menuName = "State Machine/Prelude Phase/HandleSelectPreludeCardsEventState")]
public class HandleSelectPreludeCardsEventState : HandleEventState<SelectPreludeCardsEvent>
{
    /// <summary>
    /// Stores the kept prelude cards in the hand. AI resources are boosted only while this event is
    /// handled on its own, and actions are built only when it comes from a starting card event,
    /// which then marks itself handled.
    /// </summary>
    public override void HandleEvent(SelectPreludeCardsEvent aEventToHandle)
    {
        TM_PlayerBoardData playerBoardData = _GameData.GetPlayerBoardData(aEventToHandle.PlayerLocalID);
        playerBoardData.SetPreludeCardsToHand(aEventToHandle.SelectedPreludeCards);
        
        // An AI gets its prelude bonuses straight away during its setup, while a human gets them
        // later through actions.
        if (_EventProvider.CurrentEvent is SelectPreludeCardsEvent
            && _GameInfo.GetPlayerWithLocalId(aEventToHandle.PlayerLocalID).Agent is TM_AIAgent)
        {
            // Les prelude cards doivent être appliqués en temps réel pendant l'AI Setup
            this.ApplyTemporarilyIncreaseResourceOfPreludeCards(playerBoardData, playerBoardData.HandPreludeCards);
        }

        // When this is part of the combined starting card event, the prelude cards become actions
        // instead of direct bonuses.
        if (_EventProvider.CurrentEvent is StartingCardEvent)
        {
            playerBoardData.CreateActionsFromPreludeCardsInHand();
        }

        this.UpdateEventStatus();
    }

    /// <summary>
    /// Augmente les resources du joueurs en fonctions de l'effet des cartes prelude utilisées. Appliqué en direct lors du setup d'une AI.
    /// </summary>
    /// <param name="aPlayerBoardData">Le joueur</param>
    /// <param name="aPreludeCards">Les cartes prelude jouées</param>
    private void ApplyTemporarilyIncreaseResourceOfPreludeCards(TM_PlayerBoardData aPlayerBoardData, List<int> aPreludeCards)
    {
        foreach (int preludeCardID in aPreludeCards)
        {
            TM_CardData currentPreludeCardData = GameManager.Instance.DataSet.PreludePhaseCardDataSet.GetCardById(preludeCardID);
            foreach (TM_CardAction preludeAction in currentPreludeCardData.Actions)
            {
                if (preludeAction is IncreaseResourceAction)
                {
                    IncreaseResourceAction preludeIncreaseResourceAction = preludeAction as IncreaseResourceAction;
                    // Actions that need player input are skipped because an AI cannot answer them
                    // here.
                    if(!preludeIncreaseResourceAction.IsBluePlayerAction)   // On ignore les actions des cartes qui ont besoin d'une interaction avec le joueur
                    {
                        this.ApplyTemporarilyIncreaseResource(aPlayerBoardData, preludeIncreaseResourceAction.ResourceType, preludeIncreaseResourceAction.IsResourceProduction, preludeIncreaseResourceAction.Value);
                    }
                }
            }

            foreach (TM_CardEffect preludeImediateEffect in currentPreludeCardData.ImmediateEffects)
            {
                if (preludeImediateEffect is IncreaseResourceEffect)
                {
                    IncreaseResourceEffect increaseResourceEffect = preludeImediateEffect as IncreaseResourceEffect;
                    this.ApplyTemporarilyIncreaseResource(aPlayerBoardData, increaseResourceEffect.ResourceType, increaseResourceEffect.IsResourceProduction, increaseResourceEffect.Value);
                }
            }

            // Each tag on the card adds one to that tag's count.
            for (int i = 0; i < currentPreludeCardData.Tags.Count; i++)
            {
                aPlayerBoardData.TagBank.IncreaseTagQuantity(currentPreludeCardData.Tags[i], 1);
            }
        }
    }

    /// <summary>
    /// A production bonus raises income, while any other bonus raises the stock held right now.
    /// </summary>
    private void ApplyTemporarilyIncreaseResource(TM_PlayerBoardData aPlayerBoardData, EResourceType aResourceType, bool aIsResourceProduction, int aQuantity)
    {
        TM_PlayerProductionResourceData resourceData = aPlayerBoardData.ResourceBank[aResourceType];
        if (aIsResourceProduction)
        {
            resourceData.IncrementProductionQuantityValue(aQuantity);
        }
        else
        {
            resourceData.IncrementQuantityValue(aQuantity);
        }
    }
}
