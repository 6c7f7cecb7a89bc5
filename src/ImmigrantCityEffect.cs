/*
 * Card effect with no creators of its own; its constructor presets EffectType.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;

[Serializable]
public class ImmigrantCityEffect : TM_CardEffect
{
    public ImmigrantCityEffect()
    {
        EffectType = ECardEffect.ImmigrantCity;
    }
}
