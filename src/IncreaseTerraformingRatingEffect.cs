/*
 * Effect form of the same rating increase; it builds the same player action type from its own
 * Value field.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;

[Serializable]
public class IncreaseTerraformingRatingEffect : TM_CardEffect
{
	public int Value;

	public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
	{
		return new IncreaseTerraformingRatingPlayerAction(aArgs.PlayerID, Value);
	}
	
	public override string GetPlayerActionName() { return nameof(IncreaseTerraformingRatingPlayerAction); }
}
