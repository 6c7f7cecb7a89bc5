/*
 * Card action that becomes a prelude selection action for the playing player and card, passing the
 * inherited Value along.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;

[Serializable]
public class SelectAndPlayPreludeCardAction : TM_CardAction
{
    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new SelectAndPlayPreludeCardPlayerAction(aArgs.PlayerID, aArgs.CardID, Value);
    }

    public override string GetPlayerActionName() { return nameof(SelectAndPlayPreludeCardPlayerAction); }
}
