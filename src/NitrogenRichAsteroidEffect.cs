/*
 * Card effect that becomes its own dedicated player action, built from the player ID alone with no
 * settings of its own.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;

[Serializable]
public class NitrogenRichAsteroidEffect : TM_CardEffect
{
    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new NitrogenRichAsteroidPlayerAction(aArgs.PlayerID);
    }

    public override string GetPlayerActionName() { return nameof(NitrogenRichAsteroidPlayerAction); }
}
