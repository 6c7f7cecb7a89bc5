/*
 * Card effect that becomes a production-copying action for TagType, carrying one list of
 * resource-increase effects and one of steal effects for that action to use.
 */
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;

[Serializable]
public class CopyProductionEffect : TM_CardEffect
{
    public ETagType TagType;
    /// <summary>
    /// These two lists have no initializer, so they stay null unless serialization or the inspector
    /// sets them.
    /// </summary>
    public List<TM_CardEffect> IncreaseResourceEffects;
    public List<TM_CardEffect> StealResourceEffects;

    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new CopyProductionPlayerAction(aArgs.PlayerID, aArgs.CardID, TagType, IncreaseResourceEffects, StealResourceEffects);
    }

    public override string GetPlayerActionName() { return nameof(CopyProductionPlayerAction); }
}
