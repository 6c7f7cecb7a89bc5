/*
 * Drives the look of one player tab: SetColors tints the listed images from the player's color
 * definition and gives each custom indicator its own color, SetDisabled paints all of them and the
 * optional YouText with one shared disable color, and SetHighlight and SetExtended toggle the
 * highlight object and swap between normal and extended sprites. The color calls and the sprite
 * calls touch separate images, so they can be made in any order.
 */
using LorvaTor;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HUD_IdentifierTab : MonoBehaviour
{
	[SerializeField]
	private Image HighlightImage;
	[SerializeField]
	private Sprite NormalHighlightSprite;
	[SerializeField]
	private Sprite ExtendedHighlightSprite;
	[SerializeField]
	private Image BackgroundImage;
	[SerializeField]
	private Sprite NormalBackgroundSprite;
	[SerializeField]
	private Sprite ExtendedBackgroundSprite;

	[SerializeField]
	public TextMeshProUGUI YouText;

	[Tooltip("Images provided will be changed to the player's color when the tab is \"enabled\"")]
	[SerializeField]
	private List<Image> m_PlayerColorIndicators;

	[Tooltip("Images provided will be changed to the custom color provided when the tab is \"enabled\"")]
	[SerializeField]
	private List<CustomColorIndicator> m_CustomColorIndicators;

	[Tooltip("Images provided in Player Color Indicators, and Custom Color Indicators will be changed to this color when the tab is \"disabled\"")]
	[SerializeField]
	private Color m_DisableColor;

	public void SetColors(EPlayerColor aPlayerColor)
	{
		// The color definition is looked up on each call, so retargeting the tab to another player
		// needs only another SetColors call.
		PlayerColorDefinition playerColorDefinition = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetPlayerColorDefinition(aPlayerColor);

		foreach (Image PlayerColorIndicator in this.m_PlayerColorIndicators)
		{
			PlayerColorIndicator.color = playerColorDefinition.MainColor;
		}

		foreach (CustomColorIndicator CustomColorIndicator in this.m_CustomColorIndicators)
		{
			// Custom indicators ignore the player color; this call restores the color that
			// SetDisabled replaced.
			CustomColorIndicator.Image.color = CustomColorIndicator.CustomColor;
		}

		// YouText may be left unassigned, but both lists are iterated without a null check and so
		// must be assigned.
		if(this.YouText != null)
		{
			YouText.color = playerColorDefinition.HighlightColor;
		}
	}

	public void SetDisabled()
	{
		foreach (Image item in m_PlayerColorIndicators)
		{
			item.color = m_DisableColor;
		}

		foreach (var item in m_CustomColorIndicators)
		{
			item.Image.color = m_DisableColor;
		}

		if (YouText != null)
		{
			YouText.color = m_DisableColor;
		}
	}

	public void SetHighlight(bool highlighted)
	{
		HighlightImage.gameObject.SetActive(highlighted);
	}

	public void SetExtended(bool isExtended)
	{
		BackgroundImage.sprite = isExtended ? ExtendedBackgroundSprite : NormalBackgroundSprite;
		HighlightImage.sprite = isExtended ? ExtendedHighlightSprite : NormalHighlightSprite;
	}
}
