/*
 * Fills one tag row with the tag's localized name, sprite and count, taking the name key and
 * sprite for the tag type from a data set asset.
 */
using LorvaTor.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CardTagElement : MonoBehaviour
{
	[Header("Dynamic Elements")]
	[SerializeField]
	private TextMeshProUGUI m_TagNameText;

	[SerializeField]
	private Image m_TagImage;

	[SerializeField]
	private TextMeshProUGUI m_TagQuantityText;

	[Header("DataSet")]
	[SerializeField]
	private CardTagElementDataSet m_CardTagElementDataSet;

	public void Initialize(ETagType aTagType, int aNumTags, bool aIsActive)
	{
		m_TagNameText.text = LocalizationInterface.GetLocalizedText(m_CardTagElementDataSet.GetTagNameLocIdByTagType(aTagType));
		m_TagImage.sprite = m_CardTagElementDataSet.GetTagSpriteByTagType(aTagType);
		m_TagQuantityText.text = aNumTags.ToString();
	}
}
