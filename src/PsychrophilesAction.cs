/*
 * Card action that passes fixed bonus values, 2 for microbe tags and 1 for plant tags, to its
 * player action.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;
[Serializable]
public class PsychrophilesAction : TM_CardAction
{
    /// <summary>
    /// These fields are private and lack SerializeField, so Unity does not serialize them and the
    /// initial values always apply.
    /// </summary>
    private float MicrobeTagBonusValue = 2;
    private float PlantTagBonusValue = 1;

    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new PsychrophilesPlayerAction(aArgs.PlayerID, aArgs.CardID, MicrobeTagBonusValue, PlantTagBonusValue);
    }
	
	public override string GetPlayerActionName() { return nameof(PsychrophilesPlayerAction); }
}
