/*
 * Passive card effect set up with a tile type, an amount, a Mars-only flag and effects to gain;
 * the passive effect receives this whole object along with the player and card IDs.
 */
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class OnTilePlacedEffect : TM_CardEffect
{
    public EGridTileType TileType;
    public int TileAmount;
    public bool MarsOnly;

    [FoldoutGroup("GainEffects")]
    public List<TM_CardEffect> GainedEffects = new List<TM_CardEffect>();

    /// <summary>
    /// Read-only inspector flag; the bonus modifier below is shown only while it is true.
    /// </summary>
    [FoldoutGroup("TilePlacedBonusModifiersFoldout"), ReadOnly] public bool TilePlacedBonusModifiersFoldout;
    [FoldoutGroup("TilePlacedBonusModifiersFoldout"), ShowIf(nameof(TilePlacedBonusModifiersFoldout))]
    public TilePlaceBonusModifier TilePlacedBonusModifier = new TilePlaceBonusModifier();

    public override PlayerPassiveEffect CreatePassiveEffect(PlayerActionCreationArgs aArgs)
    {
        return new OnTilePlacedPassiveEffect(aArgs.PlayerID, aArgs.CardID, this);
    }

    /// <summary>
    /// Pairs a tile type with a float bonus value.
    /// </summary>
    [Serializable]
    public class TilePlaceBonusModifier
    {
        public EGridTileType TileType;
        public float BonusValue;
    }
}
