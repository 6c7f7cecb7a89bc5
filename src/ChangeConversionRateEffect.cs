using Sirenix.OdinInspector;
using System;
using UnityEngine;

/// <summary>
/// Passive effect that changes a resource conversion rate; the whole asset is handed to the passive
/// effect.
/// </summary>
[Serializable]
public class ChangeConversionRateEffect : TM_CardEffect
{
    public EResourceType ResourceType;///Determines the resource type
    public int Value;///The amount of reduction in the conversion rate

    public override PlayerPassiveEffect CreatePassiveEffect(PlayerActionCreationArgs aArgs)
    {
        return new ChangeConversionRatePassiveEffect(aArgs.PlayerID, this);
    }

}
