/*
 * Shows a temporary discount in one of two ways, depending on the discount type: as a card-cost
 * reduction in the cost box, or as a pooled global-parameter modifier spawned under this object.
 */
using UnityEngine;
using LorvaTor;
using TMPro;
using LorvaTor.Pooling;

public class AddTemporaryDiscountEffectUI : BaseCardEffectUI
{
    // Components
    [Header("Card Cost")]
    [SerializeField] GameObject m_CardCostContainer;
    [SerializeField] TextMeshProUGUI m_TxtCardDiscount;

    [Header("Global Parameter")]
    [SerializeField] GlobalParameterValueEffectReqUI m_GlobalParameterPrefab;

    //Methods
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        var tempDiscountEffect = cardEffect as AddTemporaryDiscountEffect;
        if (tempDiscountEffect == null)
            return;

        // The cost box is visible only for card discounts, so it is hidden for global-parameter
        // and any other type.
        m_CardCostContainer.SetActive(tempDiscountEffect.DiscountType == ETemporaryDiscountType.Card);


        switch (tempDiscountEffect.DiscountType)
        {
            // A Value of 2 is displayed as "-2".
            case ETemporaryDiscountType.Card:
                //Don't forget to invert!
                m_TxtCardDiscount.text = (-1 * tempDiscountEffect.Value).ToString();
                break;
            case ETemporaryDiscountType.GlobalParameter:
                // The modifier widget gets the raw Value, not negated.
                m_GlobalParameterPrefab.PoolInstantiate<GlobalParameterValueEffectReqUI>(transform, false, item =>
                {
                    item.ConfigureValueModifier(tempDiscountEffect.Value);
                });
                break;
            default:
                break;
        }
    }
}
