/*
 * Passive card effect whose passive effect gets the player and this object, which adds no fields.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;

[Serializable]
public class PayWithHeatEffect : TM_CardEffect
{
    public override PlayerPassiveEffect CreatePassiveEffect(PlayerActionCreationArgs aArgs)
    {
        return new PayWithHeatPassiveEffect(aArgs.PlayerID, this);
    }
}
