/*
 * Passive card effect that describes a discount of ReducedValue, selected by discount type,
 * standard project or tag; the discount passive effect reads these fields from this object.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;
using Newtonsoft.Json;

[Serializable]
public class ReduceCostEffect : TM_CardEffect
{
    public int ReducedValue;
    public EDiscountType DiscountType;
    public EStandardProject StandardProjectType;
    public bool DiscountOnTag;
    public ETagType TagRequirement;
    public override PlayerPassiveEffect CreatePassiveEffect(PlayerActionCreationArgs aArgs)
    {
        return new DiscountPassiveEffect(aArgs.PlayerID, this);
    }
}
