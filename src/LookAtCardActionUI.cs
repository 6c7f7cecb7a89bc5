/*
 * Shows a draw-cards action, adding a localized description only for the case of drawing one card
 * that is not free.
 */
using LorvaTor.Localization;
using TMPro;
using UnityEngine;

public class LookAtCardActionUI : BaseCardActionUI
{
	[Header("Description Container")]
	[SerializeField]
	private GameObject m_DescriptionContainer;
	[SerializeField]
	private TextMeshProUGUI m_TxtDescription;
	
	[Header("Localization IDs")]
	public string m_LocID_DrawSingleCard_NotFree;
	
	public override void ConfigureCardActionUI(TM_CardAction cardAction)
	{
		if(cardAction is not LookAtCardAction lookAtCardAction)
		{
			return;
		}
		// True only when Value is 1 and IsFree is false; Value 2, or a free single draw, hides the
		// description.
		bool showDescription = lookAtCardAction is { Value: 1, IsFree: false };

		m_DescriptionContainer.SetActive(showDescription);

		if (showDescription)
		{
			m_TxtDescription.text = LocalizationInterface.GetLocalizedText(m_LocID_DrawSingleCard_NotFree);
		}
	}
}
