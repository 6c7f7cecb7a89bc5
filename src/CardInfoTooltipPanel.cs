/*
 * Shows a card's details on hover. Initialize loads the card, sets the title, header and outline
 * colours from the card colour, a description chosen by mode, and the image, then marks the panel
 * initialized. ShowPanel refuses to show unless Initialize has succeeded since the last hide, and
 * hiding clears the flag, so every show needs a fresh Initialize.
 */
using LorvaTor;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CardInfoTooltipPanel : TogglePanel {
	/// <summary>
	/// Picks which text fills the description: action, effect, resource (effect or action plus
	/// victory points) or victory point text.
	/// </summary>
	public enum ECardInfoTooltipMode {
		Action,
		Effect,
		Resource,
		VictoryPoints
	}

	[Header("Standard Tooltip Info")]
	[SerializeField] private TextMeshProUGUI m_TitleText;
	[SerializeField] private TextMeshProUGUI m_DescriptionText;
	[SerializeField] private Image m_CardImage;

	[Header("Card Actions Info")]
	[SerializeField] private TextMeshProUGUI m_RequirementsText;

	[Header("Card Resource Info")]
	[SerializeField] private GameObject m_VictoryPointElement;
	[SerializeField] private VictoryPointController m_VictoryPointController;

	[Header("Card Color Info")]
	[SerializeField] private Image m_CardHeader;
	[SerializeField] private Image m_CardOutline;

	private bool m_IsInitialized;
	private TM_CardData m_cardData;

	/*
	 * Initialize with an ID to card
	 *
	 */
	public void Initialize(int aCardId, ECardInfoTooltipMode aMode) {
		m_cardData = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(aCardId);
		// An unknown id returns early and leaves the title, image and initialized flag as the
		// previous call left them.
		if (m_cardData == null) {
			return;
		}

		m_TitleText.text = m_cardData.GetLocalizedName();

		if (m_CardHeader != null) {
			m_CardHeader.color = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetCardColorDefinition(m_cardData.Color).MainColor;
		}

		if (m_CardOutline != null) {
			m_CardOutline.color = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetCardColorDefinition(m_cardData.Color).HighlightColor;
		}

		// A mode outside the enum leaves the previous description in place.
		switch (aMode) {
		case ECardInfoTooltipMode.Action:
			ConfigureCardActionTooltip(aCardId);
			break;
		case ECardInfoTooltipMode.Effect:
			ConfigureCardEffectTooltip(aCardId);
			break;
		case ECardInfoTooltipMode.Resource:
			ConfigureCardResourceTooltip(aCardId);
			break;
		case ECardInfoTooltipMode.VictoryPoints:
			ConfigureCardVictoryPointsTooltip(aCardId);
			break;
		}

		m_CardImage.sprite = m_cardData.Image;
		m_IsInitialized = true;
	}

	public override void ShowPanel(bool aShow) {
		// When not initialized, even a show request is turned into a hide.
		if (!m_IsInitialized) {
			base.ShowPanel(false);
			return;
		}

		base.ShowPanel(aShow);
		if (aShow) {
			if (m_VictoryPointController != null) {
				// Rebuilds the victory point layout right away so its size is correct on the frame
				// it appears.
				LayoutRebuilder.ForceRebuildLayoutImmediate(m_VictoryPointController.GetComponent<RectTransform>());
			}
		}
		else {
			// Hiding clears the flag, so the next hover must call Initialize before ShowPanel can
			// show anything.
			m_IsInitialized = false;
		}
	}

	private void ConfigureCardActionTooltip(int aCardId) {
		m_DescriptionText.text = m_cardData.GetLocalizedAction();
	}

	private void ConfigureCardEffectTooltip(int aCardId) {
		m_DescriptionText.text = m_cardData.GetLocalizedEffect();
	}

	private void ConfigureCardVictoryPointsTooltip(int aCardId) {
		m_DescriptionText.text = m_cardData.GetLocalizedVictoryPointDescription();
	}

	private void ConfigureCardResourceTooltip(int aCardId) {
		// A card with passive effects shows its effect text, and otherwise its action text.
		if (m_cardData.PassiveEffects.Count > 0) {
			m_DescriptionText.text = m_cardData.GetLocalizedEffect();
		} else {
			m_DescriptionText.text = m_cardData.GetLocalizedAction();
		}

		TM_CardData cardData = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(aCardId);
		if (cardData.VictoryPointEffect != null) {
			// Cleanup runs first so the previous card's victory point display does not carry over;
			// the block is hidden when the card has no victory point effect.
			this.m_VictoryPointController.Cleanup();
			this.m_VictoryPointController.ConfigureBaseVPEffect(cardData.VictoryPointEffect);
			this.m_VictoryPointElement.SetActive(true);
		}
		else {
			this.m_VictoryPointElement.SetActive(false);
		}
	}
}
