/*
 * Draws a GainOnTagEffect in one of two layouts. The normal layout has a tag holder, colon, count
 * text and gained effects; the reverse layout has its own tag holder, count text, effect
 * controller and a slash. ReverseOrderInUI turns one set of objects on and the other off. The
 * helper then fills the chosen set: it configures the gained effects, writes the required count,
 * and adds one pooled tag icon per required tag.
 */
using System.Collections;
using LorvaTor;
using LorvaTor.Pooling;
using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="GainOnTagEffect" />.
/// </summary>
public class GainOnTagEffectUI : BaseCardEffectUI
{
	[SerializeField]
	private CardEffectController m_CardEffectController;
	[SerializeField]
	private GameObject m_GainedEffectComponent;
	[SerializeField]
	private TMPro.TextMeshProUGUI m_TxtNumTags;
	[SerializeField]
	private GameObject m_TagComponent;
	[SerializeField]
	private GameObject m_ColonComponent;
	
	[SerializeField]
	private GameObject m_CardTagPrefab;
	[SerializeField]
	private BaseResourceUI m_ResourcePrefab;
	
	[Header("Reverse Order Components")]
	[SerializeField]
	private GameObject m_GainedEffectComponentReverse;
	[SerializeField]
	private CardEffectController m_CardEffectControllerReverse;
	
	[SerializeField]
	private TMPro.TextMeshProUGUI m_TxtNumTagsReverse;
	[SerializeField]
	private GameObject m_TagComponentReverse;
	[SerializeField]
	private GameObject m_SlashComponent;
	
	
	public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
	{
		GainOnTagEffect gainOnTagEffect = cardEffect as GainOnTagEffect;
		if (gainOnTagEffect == null)
		{
			return;
		}
		
		// Every object of both layouts is set from the flag first, so exactly one layout is
		// visible whatever state these objects were in before.
		m_TagComponent.SetActive(!gainOnTagEffect.ReverseOrderInUI);
        m_GainedEffectComponent.SetActive(!gainOnTagEffect.ReverseOrderInUI);
        m_ColonComponent.SetActive(!gainOnTagEffect.ReverseOrderInUI);
        m_TxtNumTags.gameObject.SetActive(!gainOnTagEffect.ReverseOrderInUI);
        
        m_TagComponentReverse.SetActive(gainOnTagEffect.ReverseOrderInUI);
        m_GainedEffectComponentReverse.SetActive(gainOnTagEffect.ReverseOrderInUI);
        m_SlashComponent.SetActive(gainOnTagEffect.ReverseOrderInUI);
        m_TxtNumTagsReverse.gameObject.SetActive(gainOnTagEffect.ReverseOrderInUI);

        if (gainOnTagEffect.ReverseOrderInUI)
        {
	        ConfigureGainOnTag(gainOnTagEffect, m_CardEffectControllerReverse, m_TagComponentReverse, m_TxtNumTagsReverse);
        }
        else
        {
	        ConfigureGainOnTag(gainOnTagEffect, m_CardEffectController, m_TagComponent, m_TxtNumTags);
        }
	}

	private void ConfigureGainOnTag(GainOnTagEffect gainOnTagEffect, CardEffectController cardEffectController, GameObject tagComponent, TMPro.TextMeshProUGUI textTagsRequired)
	{
		// An empty gained-effect list leaves the controller unconfigured.
		if (gainOnTagEffect.GainedEffects.Count > 0)
		{
			cardEffectController.ConfigureEffects(gainOnTagEffect.GainedEffects);
		}
		
		// Only amounts of 2 or more are written. Otherwise the count text is hidden, which
		// overrides the SetActive(true) done earlier for the chosen layout.
		if (gainOnTagEffect.AmountRequired > 1)
		{
			textTagsRequired.text = gainOnTagEffect.AmountRequired.ToString();
		}
		else
		{
			textTagsRequired.gameObject.SetActive(false);
		}
		
		// Every ETagType value is tested against the RequiredTags flags through HasOffsetFlag, and
		// each match adds one tag icon under the chosen tag holder.
		IList tags = System.Enum.GetValues(typeof(ETagType));
		for (int i = 0; i < tags.Count; i++)
		{
			ETagType tag = (ETagType)tags[i];
			if (gainOnTagEffect.RequiredTags.HasOffsetFlag(tag))
			{
				m_CardTagPrefab.PoolInstantiate(tagComponent.transform, false, (item) =>
				{
					CardTagUI cardTagUI = item.GetComponent<CardTagUI>();
					
					cardTagUI.SetTag(tag);
					// The icon gets a red outline whenever the effect's target is anything other
					// than Self.
					cardTagUI.ShowRedOutline(gainOnTagEffect.Target != ECardTarget.Self);
				});
			}
		}
	}
}
