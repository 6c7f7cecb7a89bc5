/*
 * Passive card effect holding placement bonus types, effects to gain and a list of dynamic bonus
 * values; the passive effect receives this whole object together with the player ID.
 */
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TilePlacementBonusEffect : TM_CardEffect
{
    public List<EBonusType> PlacementBonuses = new List<EBonusType>();
    public List<TM_CardEffect> GainedEffects = new List<TM_CardEffect>();


    /// <summary>
    /// Read-only inspector flag; TP_Bonuses is shown only while it is true.
    /// </summary>
    [FoldoutGroup("TP_BonusesFoldout"), ReadOnly] public bool TP_BonusesFoldout;
    [Header("Dynamic Value Bonuses")]
    [FoldoutGroup("TP_BonusesFoldout"), ShowIf(nameof(TP_BonusesFoldout))]
    public List<TilePlacementBonusValue> TP_Bonuses = new List<TilePlacementBonusValue>();

    public override PlayerPassiveEffect CreatePassiveEffect(PlayerActionCreationArgs aArgs)
    {
        return new TilePlacementBonusPassiveEffect(aArgs.PlayerID, this);
    }


    /// <summary>
    /// Pairs a bonus type with a float value.
    /// </summary>
    public class TilePlacementBonusValue
    {
        public EBonusType BonusType;
        public float Value;
    }
}
