/*
 * Passive card effect whose passive effect is built from the player ID alone.
 */
using System;

[Serializable]
public class PsychrophilesEffect : TM_CardEffect
{
    public override PlayerPassiveEffect CreatePassiveEffect(PlayerActionCreationArgs aArgs)
    {
        return new PsychrophilesPassiveEffect(aArgs.PlayerID);
    }
}
