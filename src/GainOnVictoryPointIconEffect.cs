/*
 * Passive card effect whose passive effect is built from the player, the card and this object,
 * which carries the icon type and the effects to gain.
 */
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GainOnVictoryPointIconEffect : TM_CardEffect
{
    public ECardTypeOfVictoryPointIcon TypeOfIcon;

    [FoldoutGroup("GainEffects")]
    public List<TM_CardEffect> GainedEffects = new List<TM_CardEffect>();

    public override PlayerPassiveEffect CreatePassiveEffect(PlayerActionCreationArgs aArgs)
    {
        return new GainOnVictoryPointIconPassiveEffect(aArgs.PlayerID, aArgs.CardID, this);
    }
}
