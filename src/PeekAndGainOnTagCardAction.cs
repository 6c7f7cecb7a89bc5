/*
 * Variant of the look-at-card action whose player action receives only the drawn-card tag and the
 * card resource to gain, not the inherited purchase settings or Value.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;

[Serializable]
public class PeekAndGainOnTagCardAction : LookAtCardAction
{
    public ETagType DrawnCardTag;
    public EResourceType CardResourceToGain;

    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new PeekAndGainOnTagPlayerAction(aArgs.PlayerID, aArgs.CardID, DrawnCardTag, CardResourceToGain);
    }

    public override string GetPlayerActionName() { return nameof(PeekAndGainOnTagPlayerAction); }
}
