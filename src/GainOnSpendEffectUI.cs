/*
 * Shows the spend amount of a GainOnSpendEffect as a negative number and hands its gained effects
 * to a nested effect controller to lay out.
 */
using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="GainOnSpendEffect" />.
/// </summary>
public class GainOnSpendEffectUI : BaseCardEffectUI
{
	[SerializeField]
	private TMPro.TextMeshProUGUI m_TxtAmountToSpend;
	
	[SerializeField]
	private CardEffectController m_CardEffectController;
	
	public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
	{
		GainOnSpendEffect gainOnSpendEffect = cardEffect as GainOnSpendEffect;
		if (gainOnSpendEffect == null)
		{
			return;
		}
		
		// The sign is flipped for display, so a SpendAmount of 3 shows as "-3".
		m_TxtAmountToSpend.text = (-1 * gainOnSpendEffect.SpendAmount).ToString();
		
		m_CardEffectController.ConfigureEffects(gainOnSpendEffect.GainedEffects);
	}
}
