/*
 * Effect counterpart of SpendToGainAction: it builds the same player action type from two effect
 * lists, the spending effects and the resulting effects, both of which start empty rather than
 * null.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;



public class SpendToGainEffect : TM_CardEffect
{
  

    [FoldoutGroup("SpendingEffects")]
    public List<TM_CardEffect> SpendingEffects = new List<TM_CardEffect>();

    [FoldoutGroup("ResultingEffects")]
    public List<TM_CardEffect> ResultingEffects = new List<TM_CardEffect>();


    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new SpendToGainPlayerAction(aArgs.PlayerID, aArgs.CardID, SpendingEffects, ResultingEffects);
    }

    public override string GetPlayerActionName() { return nameof(SpendToGainPlayerAction); }
}
