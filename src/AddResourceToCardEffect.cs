/*
 * Card effect that becomes an action adding Value of ResourceType to a card picked by
 * CardResourceTarget, passing the source card ID and MinimumAmountNeeded along with it.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;


[Serializable]
public class AddResourceToCardEffect : TM_CardEffect
{
	public EResourceType ResourceType;
	public ECardResourceTarget CardResourceTarget;
	public int Value;
	public int MinimumAmountNeeded;


	public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
	{
		 return new AddResourceToCardPlayerAction(aArgs.PlayerID, aArgs.CardID, ResourceType, CardResourceTarget, Value, MinimumAmountNeeded);  
	}

	public override string GetPlayerActionName() { return nameof(AddResourceToCardPlayerAction); }
}
