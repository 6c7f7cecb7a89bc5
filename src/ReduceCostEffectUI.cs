/*
 * Shows a ReduceCostEffect as a negated discount amount and, only for tag-based discounts, the tag
 * the discount applies to.
 */
using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="ReduceCostEffect" />.
/// </summary>
public class ReduceCostEffectUI : BaseCardEffectUI
{
    [SerializeField]
    private TMPro.TextMeshProUGUI m_TxtReduceCostAmount;

    [SerializeField]
    private CardTagUI m_CardTagUI;

    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        ReduceCostEffect reduceCostEffect = cardEffect as ReduceCostEffect;
        if (reduceCostEffect == null)
        {
            return;
        }

        // The value is negated for display, so a ReducedValue of 2 shows as "-2".
        m_TxtReduceCostAmount.text = (-reduceCostEffect.ReducedValue).ToString();
        
        bool discountOnTag = reduceCostEffect.DiscountOnTag;
        
        // The tag icon is hidden when the discount is not tied to a tag, and in that case its tag
        // is left unset.
        m_CardTagUI.gameObject.SetActive(discountOnTag);
        if (discountOnTag)
        {
            m_CardTagUI.SetTag(reduceCostEffect.TagRequirement);
        }
    }
}
