/*
 * Shows an add-card effect's quantity next to its icon, but only when more than one card is added.
 */
using UnityEngine;
using LorvaTor;
using TMPro;

public class AddCardEffectUI : BaseCardEffectUI
{
    [SerializeField] TextMeshProUGUI m_TxtCardAmount;

    // Methods
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        var drawCardsEffect = cardEffect as AddCardEffect;
        if (drawCardsEffect == null)
            return;

        // A quantity of 1 or less hides the number, so a single card shows as the bare icon; a
        // quantity of 3 shows "3".
        var quantityIsGreaterThanOne = drawCardsEffect.Quantity > 1;

        m_TxtCardAmount.gameObject.SetActive(quantityIsGreaterThanOne);

        if (quantityIsGreaterThanOne)
        {
            m_TxtCardAmount.text = drawCardsEffect.Quantity.ToString();
        }
    }
}
