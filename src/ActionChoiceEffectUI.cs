/*
 * Lays out a choice effect as its alternatives in a row. Each sub-effect is spawned from the pool
 * using the prefab the data set maps to its type, configured through BaseCardEffectUI, and
 * separated from the next one by a pooled "OR" marker.
 */
using UnityEngine;
using LorvaTor;
using LorvaTor.Pooling;

public class ActionChoiceEffectUI : BaseCardEffectUI
{
    [SerializeField] CardEffectUIDataSet m_CardEffectUIDataSet;
    [SerializeField] GameObject m_OrPrefab;
    [SerializeField] Transform m_Container;

    // Methods
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        var choiceEffect = cardEffect as ActionChoiceEffect;

        if (choiceEffect == null)
            return;

        for (int i = 0; i < choiceEffect.ChoiceEffects.Count; i++)
        {
            // if not last effect, add an "OR" prefab after the effect ui
            var effect = choiceEffect.ChoiceEffects[i];
            // Null when the data set has no entry for this type; that alternative is then left
            // out, but its separator is still added.
            var prefab = m_CardEffectUIDataSet.GetPrefabForCardEffect(effect.EffectType);
            if(prefab != null)
            {
                prefab.PoolInstantiate(m_Container, false, item => 
                {
                    item.GetComponent<BaseCardEffectUI>().ConfigureCardEffectUI(effect);
                });
            }

            // Three choices give effect, OR, effect, OR, effect.
            if(i < choiceEffect.ChoiceEffects.Count-1)
            {
                m_OrPrefab.PoolInstantiate(m_Container);
            }
        }
    }
}
