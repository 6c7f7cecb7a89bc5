/*
 * Card effect that becomes an action granting the playing player a temporary discount of kind
 * DiscountType worth Value; the card ID is not passed on.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;
using Newtonsoft.Json;

[Serializable]
public class AddTemporaryDiscountEffect : TM_CardEffect
{
    public ETemporaryDiscountType DiscountType;
    public int Value;

    public override PlayerAction CreatePlayerAction( PlayerActionCreationArgs aArgs )
    {
        return new AddTemporaryDiscountPlayerAction(aArgs.PlayerID, DiscountType, Value);
    }
	
	public override string GetPlayerActionName() { return nameof(AddTemporaryDiscountPlayerAction); }
}
