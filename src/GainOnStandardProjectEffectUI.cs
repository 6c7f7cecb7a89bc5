/*
 * Labels the effect with the localized standard projects title, then shows each gained effect. For
 * each one it finds the prefab mapped to its effect type in the effect data set, takes a pooled
 * instance under the gained-effects container, and configures that instance's BaseCardEffectUI
 * with the gained effect.
 */
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.Pooling;
using UnityEngine;

/// <summary>
/// A controller used by the cards to display a gain on project effect.
/// </summary>
public class GainOnStandardProjectEffectUI : BaseCardEffectUI
{
    [SerializeField]
    private CardEffectUIDataSet m_CardEffectUIDataSet;

    [SerializeField]
    private GameObject m_GainedEffectsContainer;

    [SerializeField]
    private TMPro.TextMeshProUGUI m_TxtStandardProjects;

    /// <summary>
    /// Configures the UI from the card effect.
    /// </summary>
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        GainOnStandardProjectEffect gainOnProjectEffect = cardEffect as GainOnStandardProjectEffect;
        if (gainOnProjectEffect == null)
        {
            return;
        }

        m_TxtStandardProjects.text = LocalizationInterface.GetLocalizedText("Board/standardprojects_title");

        for (int i = 0; i < gainOnProjectEffect.GainedEffects.Count; i++)
        {
            // Declared inside the loop body, so each pool callback captures its own effect rather
            // than one shared variable.
            TM_CardEffect gainedEffect = gainOnProjectEffect.GainedEffects[i];
            GameObject effectPrefab = m_CardEffectUIDataSet.GetPrefabForCardEffect(gainedEffect.EffectType);
            // An effect type with no prefab is logged and skipped; the remaining gained effects
            // are still shown.
            if (null == effectPrefab)
            {
                Debug.LogErrorFormat("No card effect prefab could be found for {0}.", gainedEffect.EffectType.ToString());
                continue;
            }

            effectPrefab.PoolInstantiate(m_GainedEffectsContainer.transform, false, (item) =>
            {
                item.GetComponent<BaseCardEffectUI>().ConfigureCardEffectUI(gainedEffect);
            });
        }
    }
}
