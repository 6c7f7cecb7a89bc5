/*
 * Card action that becomes a draw-and-select action: the inherited Value goes in as the number of
 * cards drawn, and MaxPurchaseQuantity, IsFree and CanTakeCard are passed on with it.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;

[Serializable]
public class LookAtCardAction : TM_CardAction
{
    public int MaxPurchaseQuantity;
    public bool CanTakeCard;
    public bool IsFree;

    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new DrawAndSelectCardsPlayerAction(aArgs.PlayerID, aArgs.CardID, Value, MaxPurchaseQuantity, IsFree, CanTakeCard);
    }

    public override string GetPlayerActionName() { return nameof(DrawAndSelectCardsPlayerAction); }
}
