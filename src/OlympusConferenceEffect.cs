/*
 * Passive card effect whose passive effect receives the player, the card and this object, which
 * adds no fields.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;

[Serializable]
public class OlympusConferenceEffect : TM_CardEffect
{
    public override PlayerPassiveEffect CreatePassiveEffect(PlayerActionCreationArgs aArgs)
    {        
        return new OlympusConferencePassiveEffect(aArgs.PlayerID, aArgs.CardID, this);
    }
}
