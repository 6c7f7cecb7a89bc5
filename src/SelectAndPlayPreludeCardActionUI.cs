/*
 * Sets a localized Prelude label for any action it is given and does not read the action itself.
 */
using LorvaTor.Localization;
using TMPro;
using UnityEngine;

public class SelectAndPlayPreludeCardActionUI : BaseCardActionUI
{
	[SerializeField]
	private TextMeshProUGUI m_TxtPrelude;
	
	public override void ConfigureCardActionUI(TM_CardAction cardAction)
	{
		m_TxtPrelude.text = LocalizationInterface.GetLocalizedText("Menus/Prelude");
	}
}
