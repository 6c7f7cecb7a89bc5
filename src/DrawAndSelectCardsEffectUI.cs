/*
 * Fills the description text of a DrawAndSelectCardsEffect from a localized format string; any
 * other effect type leaves the text as it was.
 */
using LorvaTor.Localization;
using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="DrawAndSelectCardsEffect" />.
/// </summary>
public class DrawAndSelectCardsEffectUI : BaseCardEffectUI
{
    [Header("UI")]
    [SerializeField]
    TMPro.TextMeshProUGUI m_TxtDescription;

    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        DrawAndSelectCardsEffect drawAndSelectCardsEffect = cardEffect as DrawAndSelectCardsEffect;
        if (drawAndSelectCardsEffect == null)
        {
            return;
        }

        // The format receives three values: cards drawn, cards kept, and the number not kept. For
        // example, drawing 4 and keeping 1 passes 4, 1 and 3.
        m_TxtDescription.text = string.Format(LocalizationInterface.GetLocalizedText("Card/DrawCards"), drawAndSelectCardsEffect.NumCardsToDraw, drawAndSelectCardsEffect.NumCardsToKeep, drawAndSelectCardsEffect.NumCardsToDraw - drawAndSelectCardsEffect.NumCardsToKeep);
    }
}
