/*
 * Passive card effect whose passive effect receives this whole object, so it reads GainedEffects
 * and SpendAmount from it directly.
 */
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GainOnSpendEffect : TM_CardEffect
{
    [FoldoutGroup("GainEffects")]
    public List<TM_CardEffect> GainedEffects = new List<TM_CardEffect>();
    public int SpendAmount;

    public override PlayerPassiveEffect CreatePassiveEffect(PlayerActionCreationArgs aArgs)
    {
        return new GainOnSpendPassiveEffect(aArgs.PlayerID, this);
    }
}
