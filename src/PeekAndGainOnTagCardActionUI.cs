/*
 * Shows a peek-and-gain action as the tag the drawn card must carry and the card resource gained,
 * with both icons from the resource data set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PeekAndGainOnTagCardActionUI : BaseCardActionUI
{
	[Header("Gain On Tag Container")]
	[SerializeField]
	private GameObject m_GainOnTagContainer;
	[SerializeField]
	private Image m_ImgTag;
	[SerializeField]
	private Image m_ImgCardResource;

	[SerializeField]
	private CardResourceDataSet m_CardResourceDataSet;
	public override void ConfigureCardActionUI(TM_CardAction cardAction)
	{
		if(cardAction is not PeekAndGainOnTagCardAction onTagCardAction)
		{
			return;
		}
		// The container is switched on only here, after the action type has been matched.
		m_GainOnTagContainer.SetActive(true);
		m_ImgTag.sprite = m_CardResourceDataSet.GetTagSpriteByTagType(onTagCardAction.DrawnCardTag);
		m_ImgCardResource.sprite = m_CardResourceDataSet.GetResourceSpriteByResourceType(onTagCardAction.CardResourceToGain);
	}
}
