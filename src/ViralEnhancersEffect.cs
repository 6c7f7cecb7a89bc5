/*
 * Passive card effect built from the player, the card and this object; its action name is the
 * passive effect's type name.
 */
using System;

[Serializable]
public class ViralEnhancersEffect : TM_CardEffect
{
    public override PlayerPassiveEffect CreatePassiveEffect(PlayerActionCreationArgs aArgs)
    {
        return new ViralEnhancersPassiveEffect(aArgs.PlayerID, aArgs.CardID, this);
    }

    public override string GetPlayerActionName() { return nameof(ViralEnhancersPassiveEffect); }
}
