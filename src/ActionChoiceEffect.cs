/*
 * Card effect that turns into a choice action for the playing player and card, offering the
 * effects held in ChoiceEffects.
 */
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class ActionChoiceEffect : TM_CardEffect
{
	/// <summary>
	/// The options handed to the choice action; the list starts empty rather than null.
	/// </summary>
	public List<TM_CardEffect> ChoiceEffects = new List<TM_CardEffect>();

    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new ActionChoicePlayerAction(aArgs.PlayerID, aArgs.CardID, ChoiceEffects);
    }

    public override string GetPlayerActionName() { return nameof(ActionChoicePlayerAction); }
}
