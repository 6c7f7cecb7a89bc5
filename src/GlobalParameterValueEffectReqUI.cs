/*
 * Shows a global-parameter requirement change as its numeric modifier. The value comes either from
 * a requirement-change effect or directly from an int, as the temporary discount display passes
 * it.
 */
using UnityEngine;
using LorvaTor;
using TMPro;

public class GlobalParameterValueEffectReqUI : BaseEffectReqUI
{
    [SerializeField]
    private TextMeshProUGUI m_TxtAmount;

    //Methods
    public override void ConfigureEffectRequirementUI(ChangeRequirementEffect aChangeRequirementEffect)
    {
        m_TxtAmount.text = aChangeRequirementEffect.ValueModifier.ToString();
    }

    /// <summary>
    /// Used by AddTemporaryDiscountEffectUI, which passes the discount Value unchanged; -2 shows as
    /// "-2".
    /// </summary>
    public void ConfigureValueModifier(int aValueModifier)
    {
        m_TxtAmount.text = aValueModifier.ToString();
    }
}
