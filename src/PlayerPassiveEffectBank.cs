/*
 * Holds one player's passive effects. Adding an effect to the bank activates it. The bank can run
 * a callback over the effects that have fired, and it totals the resources the effects grant for a
 * given action.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class PlayerPassiveEffectBank : BaseData
{
    private int m_PlayerID;
    public List<PlayerPassiveEffect> PassiveEffects = new List<PlayerPassiveEffect>();
    
    public PlayerPassiveEffectBank(int aPlayerID)
    {
        m_PlayerID = aPlayerID;
        PassiveEffects = new List<PlayerPassiveEffect>();
    }

    public void AddPassiveEffect(PlayerPassiveEffect aPassiveEffect)
    {
        // There is no duplicate check; adding the same effect again adds a second entry and
        // activates it again.
        PassiveEffects.Add(aPassiveEffect);
        aPassiveEffect.OnPassiveEffectAddedToBank();
    }

    public bool HasPassiveEffect(PlayerPassiveEffect aPassiveEffect)
    {
        return PassiveEffects.Contains(aPassiveEffect);
    }

    public void ForEachTriggeredEffects(Action<PlayerPassiveEffect> aAction)
    {
        // Triggered effects are collected first, so the callback can change PassiveEffects without
        // disturbing this loop.
        List<PlayerPassiveEffect> triggeredEffects = PassiveEffects.FindAll(
            effect => effect.HasBeenTriggered);
        for (int i = 0; i < triggeredEffects.Count; i++)
        {
            PlayerPassiveEffect playerPassiveEffect = triggeredEffects[i];
            aAction.Invoke(playerPassiveEffect);
        }
    }

    public void DetachPassiveEffectsListeners()
    {
        for(int i = 0; i < PassiveEffects.Count; i++ )
            PassiveEffects[i].DetachListeners();
    }

    protected override BaseData Copy()
    {
        // Only the list is new; the copy shares the same effect instances with the original.
        return new PlayerPassiveEffectBank(m_PlayerID)
        {
            PassiveEffects = new List<PlayerPassiveEffect>(PassiveEffects)
        };
    }

    public Dictionary<TM_ResourceData, int> GetResourcesForAction(PlayerAction action)
    {
        Dictionary<TM_ResourceData, int> resources = new Dictionary<TM_ResourceData, int>();
        foreach (PlayerPassiveEffect effect in PassiveEffects)
        {
            Dictionary<TM_ResourceData, int> effectResources = effect.GetResourcesForAction(action);

            // Amounts for the same resource key are summed across effects, with keys matched by
            // Dictionary equality on TM_ResourceData. For example, two effects that each grant 1
            // of the same key give 2.
            foreach (TM_ResourceData resourceData in effectResources.Keys)
            {
                if (resources.ContainsKey(resourceData))
                {
                    resources[resourceData] += effectResources[resourceData];
                }
                else
                {
                    resources.Add(resourceData, effectResources[resourceData]);
                }
            }
        }

        return resources;
    }
}
