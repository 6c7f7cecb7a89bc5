using System.Collections.Generic;
using UnityEngine;
using LorvaTor.Pooling;

// Responsible for displaying the passive effects and immediate effects associated with a card.
// This acts as the high level card effect UI manager that contains a prefab for each of the effects
// that reperesents the card effet. 
public class CardEffectController : MonoBehaviour
{
    [Header("Effect Container")]
    [SerializeField]
    private Transform m_EffectContainer;

    [SerializeField]
    private RectTransform m_LayoutGroup;

    [Header("Effects")]
    [SerializeField]
    private CardEffectUIDataSet m_CardEffectUIDataSet;

    private GameObject m_IncreaseResourceProductionUIContainer;

    /// <summary>
    /// The pooled container is forgotten on disable, so the next ConfigureEffects after re-enabling
    /// creates a new one.
    /// </summary>
    private void OnDisable()
    {
        m_IncreaseResourceProductionUIContainer = null;
    }

    // responsible for configuring a list of cards effects from a card.   
    public void ConfigureEffects(List<TM_CardEffect> aCardEffects)
    {
        // for each card effect. 
        for (int i = 0; i < aCardEffects.Count; i++)
        {
            // filter out any of the hide in cards. These are used to track the card effects. 
            if (!aCardEffects[i].HideInCard)
            {
                // resource production effects share a single UI container
                if (aCardEffects[i].EffectType == ECardEffect.IncreaseResource)
                {
                    // The cast assumes every IncreaseResource effect is an IncreaseResourceEffect;
                    // any other type gives null here and throws.
                    if ((aCardEffects[i] as IncreaseResourceEffect).IsResourceProduction)
                    {
                        ConfigureIncreaseResourceProductionEffect(aCardEffects[i]);
                    }
                    // base incrrease resource effect
                    else
                    {
                        ConfigureBaseEffect(aCardEffects[i]);
                    }
                }
                else
                {
                    ConfigureBaseEffect(aCardEffects[i]);
                }
            }
        }
    }

    private void ConfigureBaseEffect(TM_CardEffect aCardEffect)
    {
        // get the prefab from the data set
        GameObject prefab = m_CardEffectUIDataSet.GetPrefabForCardEffect(aCardEffect.EffectType);
        if (null == prefab)
        {
            Debug.LogErrorFormat("Missing Effect Prefab: {0}", aCardEffect.EffectType.ToString());
            return;
        }

        // instantiate the card effect prefab within the CardEffectUiList(Layout Group)
        prefab.PoolInstantiate(m_EffectContainer, false, (item) =>
        {
            item.GetComponent<BaseCardEffectUI>().ConfigureCardEffectUI(aCardEffect);
        }).GetComponent<RectTransform>();
    }

    /// <summary>
    /// Every production increase on the card goes into one shared widget: the first call creates it
    /// and later calls configure the same instance again.
    /// </summary>
    private void ConfigureIncreaseResourceProductionEffect(TM_CardEffect aCardEffect)
    {
        // need to see if we have created the resource production effect. 
        if (m_IncreaseResourceProductionUIContainer == null)
        {
            // get the prefab from the data set
            GameObject prefab = m_CardEffectUIDataSet.GetPrefabForCardEffect(ECardEffect.IncreaseResource);

            // instantiate the card effect prefab within the CardEffectUiList(Layout Group)
            m_IncreaseResourceProductionUIContainer = prefab.PoolInstantiate(m_EffectContainer, false);
        }

        // Set the card effect prefab initialization.
        m_IncreaseResourceProductionUIContainer.GetComponent<BaseCardEffectUI>().ConfigureCardEffectUI(aCardEffect);
    }
}
