using Sirenix.OdinInspector;
using System;
using UnityEngine;

/// <summary>
/// Passive effect that adjusts a global parameter requirement by ValueModifier.
/// </summary>
[Serializable]
public class ChangeRequirementEffect : TM_CardEffect
{
    public ECardRequirement RequirementToChange;///What type of global parameter requirement to change
    public int ValueModifier;///The amount of reduction in the requirement
    /// <summary>
    /// Passed inside this asset to the passive effect along with the other fields.
    /// </summary>
    public bool IsMalus;

    public override PlayerPassiveEffect CreatePassiveEffect(PlayerActionCreationArgs aArgs)
    {
        return new ChangeCardRequirementPassiveEffect(aArgs.PlayerID, this);
    }
}
