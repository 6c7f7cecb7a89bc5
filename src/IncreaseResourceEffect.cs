/*
 * Card effect that becomes an action raising ResourceType by Value for the playing player, as
 * stock or as production depending on IsResourceProduction.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;

[Serializable]
public class IncreaseResourceEffect : TM_CardEffect
{
    public EResourceType ResourceType;
    public bool IsResourceProduction;
    public int Value;



    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
		return new IncreaseResourcePlayerAction(aArgs.PlayerID, ResourceType, IsResourceProduction, Value);
    }

	public override string GetPlayerActionName() { return nameof(IncreaseResourcePlayerAction); }
}
