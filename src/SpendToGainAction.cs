/*
 * Card action that becomes a spend-to-gain action carrying its spending actions and the actions
 * that follow from them.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

public class SpendToGainAction : TM_CardAction
{
    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new SpendToGainPlayerAction(aArgs.PlayerID, aArgs.CardID, SpendingActions, ResultingActions);
    }


    /// <summary>
    /// Both lists start empty rather than null.
    /// </summary>
    public List<TM_CardAction> SpendingActions = new List<TM_CardAction>();
    public List<TM_CardAction> ResultingActions = new List<TM_CardAction>();
    public override string GetPlayerActionName() { return nameof(SpendToGainPlayerAction); }
}
