/*
 * Writes a global-parameter requirement as a comparison prefix followed by its value and unit,
 * then sets the parameter's image. The helper picks the prefix from MustBeHigher and the
 * small-card setting. Small cards get a compact rich-text symbol; other cards get a localized
 * minimum or maximum word.
 */
using LorvaTor.Localization;
using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="GlobalParameterRequirement" />.
/// </summary>
public class GlobalParameterValueReqUI : BaseCardRequirementUI
{
    [SerializeField]
    private TMPro.TextMeshProUGUI m_TxtGlobalParameterText;

    [SerializeField]
    private CardGlobalParamUI m_CardGlobalParamUI;

    /// <summary>
    /// When set, the requirement uses the short symbol prefix instead of the localized word.
    /// </summary>
    [SerializeField] 
    private bool m_IsSmallCard;

    public override void ConfigureCardRequirementUI(TM_CardRequirement cardRequirement)
    {
        GlobalParameterRequirement globalParameter = cardRequirement as GlobalParameterRequirement;
        if (globalParameter == null)
        {
            return;
        }

        string globalParameterPrefix = GetGlobalParameterPrefix(globalParameter, m_IsSmallCard);

        // The unit depends on the parameter: ocean has none, oxygen adds "%", and temperature adds
        // "°C". For example, oxygen with MustBeHigher on a small card with value 5 gives the
        // enlarged ">=" followed by " 5%". Any other parameter leaves the text unchanged, but the
        // image below is still set.
        switch (globalParameter.GlobalParameter)
        {
            case EGlobalParameter.OceanLevel:
                {
                    m_TxtGlobalParameterText.text = globalParameterPrefix + " " +
                                                    globalParameter.Value.ToString();
                    break;
                }
            case EGlobalParameter.OxygenLevel:
                {
                    m_TxtGlobalParameterText.text = globalParameterPrefix + " " +
                                                    globalParameter.Value.ToString() + "%";
                    break;
                }
            case EGlobalParameter.TemperatureLevel:
                {
                    m_TxtGlobalParameterText.text = globalParameterPrefix + " " +
                                                    globalParameter.Value.ToString() + "°C";
                    break;
                }
        }
        
        m_CardGlobalParamUI.SetGlobalParamImage(globalParameter.GlobalParameter);
    }

    /// <summary>
    /// There are four cases. Higher and abbreviated gives "&gt;=" inside a TextMeshPro size tag at
    /// 125%; higher and full gives the localized minimum text. Lower gives "&lt;=" in the same tag,
    /// or the localized maximum text.
    /// </summary>
    private string GetGlobalParameterPrefix(GlobalParameterRequirement aGlobalParameterRequirement, bool aIsAbbreviated)
    {
        string globalParameterText = "";

        if (aGlobalParameterRequirement.MustBeHigher)
        {
            if (aIsAbbreviated)
            {
                globalParameterText = "<size=125%>>=</size>";
            }
            else
            {
                globalParameterText = LocalizationInterface.GetLocalizedText("Menus/Min");
            }
        }
        else
        {
            if (aIsAbbreviated)
            {
                globalParameterText = "<size=125%><=</size>";
            }
            else
            {
                globalParameterText = LocalizationInterface.GetLocalizedText("Menus/Max");
            }
        }

        return globalParameterText;
    }
}
