/*
 * Sets the label to the localized awards title and never reads the passed action.
 */
using LorvaTor.Localization;
using TMPro;
using UnityEngine;

public class FundAwardActionUI : BaseCardActionUI
{
    [SerializeField]
    private TextMeshProUGUI m_TxtAwards;
    
    public override void ConfigureCardActionUI(TM_CardAction cardAction)
    {
        m_TxtAwards.text = LocalizationInterface.GetLocalizedText("Board/awards_title");
    }
}
