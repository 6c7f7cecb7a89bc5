/*
 * Handles a research card selection. The chosen cards go into the player's hand, and their
 * purchase cost is taken from MegaCredits when HasToPay allows it. The offered cards that were not
 * taken are discarded, and the available list is emptied. The event status update waits for a
 * MegaCredit animation when the current player passes IsMe() and a cost was charged; otherwise it
 * happens at once.
 */
using System.Collections.Generic;
using System;

using RentaBex.WelviNor.Game.Domain.GameState.Events;

using UnityEngine;

using LorvaTor;

[Serializable]
public class HandleSelectResearchCardsEventState : HandleEventState<SelectResearchCardsEvent>
{
    public override void HandleEvent(SelectResearchCardsEvent aEventToHandle)
    {
        TM_PlayerBoardData playerBoardData = _GameData.GetPlayerBoardData(aEventToHandle.PlayerLocalID);

        playerBoardData.AddCardsToHand(aEventToHandle.SelectedCards);

        TM_PlayerProductionResourceData mcResourceData = playerBoardData.ResourceBank[EResourceType.MegaCredit];

        bool mustPayCardCost = false;
        int megaCreditsCost = 0;

        if (this.HasToPay(playerBoardData))
        {
            // The cost is negated so the increment takes credits away: 3 cards at a purchase cost
            // of 3 give -9.
            megaCreditsCost = -(aEventToHandle.SelectedCards.Count * _GameData.CardPurchaseCost);
            mcResourceData.IncrementQuantityValue(megaCreditsCost);

            // This stays false when no cards were selected or the cost is zero, and then no
            // animation is played.
            mustPayCardCost = megaCreditsCost < 0;
        }

        for (int i = 0; i < aEventToHandle.SelectedCards.Count; i++)
        {
            int selectedCard = aEventToHandle.SelectedCards[i];
            // After this loop AvailableCards holds only the cards that were offered but not taken,
            // and those are the cards discarded next.
            playerBoardData.AvailableCards.Remove(selectedCard);
        }

        _GameData.DiscardActionCards(playerBoardData.AvailableCards);
        playerBoardData.AvailableCards.Clear();

        // The non-short-circuit & evaluates both sides. UpdateEventStatus is passed as the
        // animation callback, so in this branch the event completes only when the animation ends.
        if (_GameInfo.CurrentPlayer.IsMe() & mustPayCardCost)
        {
            _CurrentGame.HUD.PlayerTray.TriggerResourceAnimation(
                EResourceType.MegaCredit,
                false,
                mcResourceData.Quantity,
                megaCreditsCost,
                UpdateEventStatus
            );
        }
        else
        {
            this.UpdateEventStatus();
        }
    }

    /// <summary>
    /// This is the point where subclasses can waive the charge. The base version always charges.
    /// </summary>
    protected virtual bool HasToPay(TM_PlayerBoardData aPlayerBoardData)
    {
        return true;
    }
}
