/*
 * Card action that becomes an action raising the playing player's terraforming rating by the
 * inherited Value; the card ID is not passed.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;

[Serializable]
public class IncreaseTerraformingRatingAction : TM_CardAction
{
    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new IncreaseTerraformingRatingPlayerAction(aArgs.PlayerID, Value);
    }

    public override string GetPlayerActionName() { return nameof(IncreaseTerraformingRatingPlayerAction); }    
}
