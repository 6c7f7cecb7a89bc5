/*
 * Chooses a short marker for the kind of victory-point icon a GainOnVictoryPointIconEffect counts
 * and writes it to a text. The gained effects are then passed to a nested effect controller.
 */
using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="GainOnVictoryPointIconEffect" />.
/// </summary>
public class GainOnVictoryPointIconEffectUI : BaseCardEffectUI
{
	[SerializeField]
	private TMPro.TextMeshProUGUI m_TxtTypeOfIcon;
	
	[SerializeField]
	private CardEffectController m_CardEffectController;
	
	public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
	{
		GainOnVictoryPointIconEffect gainOnVictoryPointEffect = cardEffect as GainOnVictoryPointIconEffect;
		if (gainOnVictoryPointEffect == null)
		{
			return;
		}
		
        string iconText = "X";
        // All shows an empty string, NonNegative shows "?", Negative shows "-", and Any or any
        // unlisted value shows "X".
        switch (gainOnVictoryPointEffect.TypeOfIcon)
        {
            case ECardTypeOfVictoryPointIcon.All:
            {
                iconText = "";
                break;
            }
	        case ECardTypeOfVictoryPointIcon.NonNegative:
	        {
		        iconText = "?";
		        break;
	        }
            case ECardTypeOfVictoryPointIcon.Negative:
            {
                iconText = "-";
                break;
            }
            case ECardTypeOfVictoryPointIcon.Any:
            default:
            {
                iconText = "X";
                break;
            }
        }
		m_TxtTypeOfIcon.text = iconText;
		
		m_CardEffectController.ConfigureEffects(gainOnVictoryPointEffect.GainedEffects);
	}
}
