/*
 * Passive card effect listing the resources to protect, plus the ProtectOnCard flag; the passive
 * effect reads both from this object.
 */
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ProtectFromStealingEffect : TM_CardEffect
{
    public List<TM_ResourceData> Resources = new List<TM_ResourceData>();

    public bool ProtectOnCard;

    public override PlayerPassiveEffect CreatePassiveEffect(PlayerActionCreationArgs aArgs)
    {
        return new ProtectFromStealingPassiveEffect(aArgs.PlayerID, aArgs.CardID, this);
    }
}
