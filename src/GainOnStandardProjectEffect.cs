/*
 * Passive card effect whose passive effect gets only the player ID; neither GainedEffects nor the
 * card ID is passed to it.
 */
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GainOnStandardProjectEffect : TM_CardEffect
{
	[FoldoutGroup("GainEffects")]
	public List<TM_CardEffect> GainedEffects = new List<TM_CardEffect>();

    public override PlayerPassiveEffect CreatePassiveEffect(PlayerActionCreationArgs aArgs)
    {
        return new GainOnStandardProjectPassiveEffect(aArgs.PlayerID);
    }
}
