/*
 * Card effect that can become either a one-off action or a passive effect. Each creator sets
 * EnabledWildTags on this shared object and then passes the object itself on, so the flag that
 * downstream code sees depends on which creator ran last.
 */
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GainOnTagEffect : TM_CardEffect
{
    public ETagType RequiredTags;
    public bool CalculateWithTags = true;
    [HideInInspector] public bool EnabledWildTags;
    public int AmountRequired;
    public bool Conditionnal;
    [FoldoutGroup("GainEffects")]
    public List<TM_CardEffect> GainedEffects = new List<TM_CardEffect>();

    public bool ReverseOrderInUI;

    /// <summary>
    /// Read-only inspector flag; TagBonuses is shown only while it is true.
    /// </summary>
    [FoldoutGroup("TagBonuses"), ReadOnly] public bool TagBonusesFoldout;

    [FoldoutGroup("TagBonuses"), ShowIf(nameof(TagBonusesFoldout))]
    public List<TagBonus> TagBonuses = new List<TagBonus>();

    [Serializable]
    public class TagBonus
    {
        public ETagType TagType;
        public float BonusValue;
    }


    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        // Wild tags are on only when counting by tags and the target is not Opponents; for
        // example, CalculateWithTags true with Target Opponents gives false.
        EnabledWildTags = CalculateWithTags && Target != ECardTarget.Opponents;//Wild Tags cannot be funky opponent
        return new GainOnTagPlayerAction(aArgs.PlayerID, this);
    }

    public override string GetPlayerActionName() { return nameof(GainOnTagPlayerAction); }

    public override PlayerPassiveEffect CreatePassiveEffect(PlayerActionCreationArgs aArgs)
    {
        // The passive path always turns wild tags off.
        EnabledWildTags = false;
        return new GainOnTagPassiveEffect(aArgs.PlayerID, aArgs.CardID, this);
    }
}
