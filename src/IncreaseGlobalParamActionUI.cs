/*
 * Shows a global-parameter increase as the parameter's image, plus a count when the increase is
 * more than one step.
 */
using TMPro;
using UnityEngine;

public class IncreaseGlobalParamActionUI : BaseCardActionUI
{
	[SerializeField]
	private CardGlobalParamUI m_CardGlobalParamUI;
	[SerializeField]
	private TextMeshProUGUI m_TxtAmount;
	
	public override void ConfigureCardActionUI(TM_CardAction cardAction)
	{
		if(cardAction is not IncreaseGlobalParameterAction increaseGlobalParameterAction)
		{
			return;
		}
		m_CardGlobalParamUI.SetGlobalParamImage(increaseGlobalParameterAction.GlobalResourceType);
		// A Value of 1 is shown by the image alone; a Value of 2 adds the text "2".
		bool showText = increaseGlobalParameterAction.Value > 1;
		m_TxtAmount.gameObject.SetActive(showText);
		if (showText)
		{
			m_TxtAmount.text = increaseGlobalParameterAction.Value.ToString();
		}
	}
}
