/*
 * Shows a SelectAndPlayCardFromHandEffect. A discount badge appears when the effect grants a
 * positive discount. One marker is shown for each global parameter whose requirement may be
 * ignored, read from the IgnoringGlobalParameterRequirements flags.
 */
using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="SelectAndPlayCardFromHandEffect" />.
/// </summary>
public class SelectAndPlayCardFromHandEffectUI : BaseCardEffectUI
{
    [Header("Card Discount")] 
    [SerializeField]
    private GameObject m_CardDiscountContainer;
    
    [SerializeField]
    private TMPro.TextMeshProUGUI m_TxtCardDiscount;

    [Header("Ignoring Global Parameter Requirements")]
    [SerializeField]
    private GameObject m_OceanLevel;

    [SerializeField]
    private GameObject m_OxygenLevel;
    
    [SerializeField]
    private GameObject m_TemperatureLevel;
    
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        SelectAndPlayCardFromHandEffect selectAndPlayCardFromHandEffect = cardEffect as SelectAndPlayCardFromHandEffect;
        if (selectAndPlayCardFromHandEffect == null)
        {
            return;
        }

        m_CardDiscountContainer.SetActive(selectAndPlayCardFromHandEffect.CardDiscount > 0);
        // The text is written even when the badge is hidden. Taking the absolute value keeps a
        // single minus sign, so a discount of 3 or -3 both read "-3", though only the positive one
        // shows the badge.
        m_TxtCardDiscount.text = "-" + Mathf.Abs(selectAndPlayCardFromHandEffect.CardDiscount);

        // Each marker follows its own flag, so any combination of the three can be visible at
        // once, including none.
        m_OceanLevel.SetActive(selectAndPlayCardFromHandEffect.IgnoringGlobalParameterRequirements.HasFlag(ECardRequirementIgnoring.OceanLevel));
        m_OxygenLevel.SetActive(selectAndPlayCardFromHandEffect.IgnoringGlobalParameterRequirements.HasFlag(ECardRequirementIgnoring.OxygenLevel));
        m_TemperatureLevel.SetActive(selectAndPlayCardFromHandEffect.IgnoringGlobalParameterRequirements.HasFlag(ECardRequirementIgnoring.TemperatureLevel));
    }
}
