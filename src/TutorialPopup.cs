/*
 * Fills one tutorial popup from a step. The OK button, its spacer, the title and the message are
 * each shown only when the step asks for them. Any shown text is localized from the step's term
 * ids, and Show and Hide switch the whole popup.
 */
using LorvaTor.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TutorialPopup : MonoBehaviour
{
	#region References
	[Header("References")]
	[SerializeField]
	private TextMeshProUGUI m_TxtTitle;
	[SerializeField]
	private TextMeshProUGUI m_TxtMessage;
	[SerializeField]
	private Button m_BtnOk;
	[SerializeField]
	private GameObject m_BtnOkSpacer;
	[SerializeField]
	private TextMeshProUGUI m_BtnLabel;

	#endregion References

	#region Init
	public void Initialize(TM_TutorialStep aStep)
	{
		m_BtnOk.gameObject.SetActive(aStep.ShowButton);
		// The spacer is optional; when assigned, it follows the button's visibility so the layout
		// keeps its gap only with a button.
		if (m_BtnOkSpacer != null)
		{
			m_BtnOkSpacer.SetActive(aStep.ShowButton);
		}
		// Labels are localized only for parts being shown, so hidden parts keep their previous
		// text.
		if (aStep.ShowButton)
		{
			m_BtnLabel.text = LocalizationInterface.GetLocalizedText(aStep.ButtonLabelTermId);
		}

		m_TxtTitle.gameObject.SetActive(aStep.ShowTitle);
		if (aStep.ShowTitle)
		{
			m_TxtTitle.text = LocalizationInterface.GetLocalizedText(aStep.TitleTermId);
		}

		m_TxtMessage.gameObject.SetActive(aStep.ShowMessage);
		if (aStep.ShowMessage)
		{
			m_TxtMessage.text = LocalizationInterface.GetLocalizedText(aStep.MessageTermId);
		}
	}
	#endregion Init

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
