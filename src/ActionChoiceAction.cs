/*
 * Card action data that offers a choice among several nested card actions; it passes its
 * ChoiceActions list, together with the player and card IDs from the arguments, to the player
 * action it creates.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Choose one of X resulting card actions.
/// </summary>
[System.Serializable]
public class ActionChoiceAction : TM_CardAction
{
    public List<TM_CardAction> ChoiceActions = new List<TM_CardAction>();

    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new ActionChoicePlayerAction(aArgs.PlayerID, aArgs.CardID, ChoiceActions);
    }

    public override string GetPlayerActionName()
    {
        return typeof(ActionChoicePlayerAction).Name;
    }
}
