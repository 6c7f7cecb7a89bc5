/*
 * Shows a SpendToGainEffect as two nested effect lists. The spending effects go to one effect
 * controller and the resulting effects to the other, so costs and rewards each lay out in their
 * own area.
 */
using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="SpendToGainEffect" />.
/// </summary>
public class SpendToGainEffectUI : BaseCardEffectUI
{
    [SerializeField]
    private CardEffectController m_SpendEffectController;

    [SerializeField]
    private CardEffectController m_GainEffectController;

    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        SpendToGainEffect spendToGainEffect = cardEffect as SpendToGainEffect;
        if (spendToGainEffect == null)
        {
            return;
        }

        m_SpendEffectController.ConfigureEffects(spendToGainEffect.SpendingEffects);
        m_GainEffectController.ConfigureEffects(spendToGainEffect.ResultingEffects);
    }
}
