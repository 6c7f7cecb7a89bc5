/*
 * Card effect that becomes an action letting the playing player pick a card from hand and play it
 * with CardDiscount off, under the given mode for ignoring global-parameter requirements.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;

[Serializable]
public class SelectAndPlayCardFromHandEffect : TM_CardEffect
{
    public int CardDiscount;
    public ECardRequirementIgnoring IgnoringGlobalParameterRequirements;


    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new SelectAndPlayCardFromHandPlayerAction(aArgs.PlayerID, aArgs.CardID, CardDiscount, IgnoringGlobalParameterRequirements);
    }

    public override string GetPlayerActionName() { return nameof(SelectAndPlayCardFromHandPlayerAction); }
}
