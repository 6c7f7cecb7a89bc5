/*
 * Works like the add-card display, and also shows the effect's tag through the tag widget.
 */
using UnityEngine;
using TMPro;

public class AddCardWithTagEffectUI : BaseCardEffectUI
{
    [SerializeField] TextMeshProUGUI m_TxtCardAmount;
    [SerializeField] CardTagUI m_CardTagUI;

    // Methods
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        var cardEffectWithTag = cardEffect as AddCardWithTagEffect;
        if (cardEffectWithTag == null)
            return;

        // A quantity of 1 or less hides the count; the text is then left unchanged rather than
        // cleared.
        var quantityIsGreaterThanOne = cardEffectWithTag.Quantity > 1;

        m_TxtCardAmount.gameObject.SetActive(quantityIsGreaterThanOne);

        if (quantityIsGreaterThanOne)
        {
            m_TxtCardAmount.text = cardEffectWithTag.Quantity.ToString();
        }
        // The tag is set in every case, whatever the quantity.
        m_CardTagUI.SetTag(cardEffectWithTag.Tag);

    }

}
