/*
 * Fills a victory point effect widget with the effect's Value as the point amount, its TagAmount
 * as the count shown beside it, and the sprite that the CardResourceDataSet maps to the effect's
 * TagType.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ByTagVictoryPointEffectUI : BaseVictoryPointEffectUI
{
    [SerializeField]
    private TextMeshProUGUI m_TxtVPAmount = null;

    [SerializeField]
    private TextMeshProUGUI m_TxtCardTagAmount = null;

    [SerializeField]
    private Image m_CardTagImage = null;

    [SerializeField]
    private CardResourceDataSet m_CardResourceDataSet = null;

    public override void ConfigureVPEffectUI(IncreaseVictoryPointEffect aCardVPEffect)
    {
        m_TxtVPAmount.text = aCardVPEffect.Value.ToString();
        m_TxtCardTagAmount.text = aCardVPEffect.TagAmount.ToString();
        m_CardTagImage.sprite = m_CardResourceDataSet.GetTagSpriteByTagType(aCardVPEffect.TagType);
    }
}
