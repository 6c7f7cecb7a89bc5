/*
 * Card effect that becomes a heat-production conversion action for the playing player and card; of
 * the two resource fields, only ResourceToReceive is handed over.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;

[Serializable]
public class ConvertResourceEffect : TM_CardEffect
{
	public EResourceType ResourceToConvert;///Resource that will be lost
	public EResourceType ResourceToReceive;///Resource that will be gained

	public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
	{
		return new ConvertHeatProductionPlayerAction(aArgs.PlayerID, aArgs.CardID, ResourceToReceive);	
	}

	public override string GetPlayerActionName() { return nameof(ConvertHeatProductionPlayerAction); }
}
