/*
 * Fills a victory point effect widget with the effect's Value as the point amount, its
 * CardResourceAmount as the count shown beside it, and the sprite that the CardResourceDataSet
 * maps to the effect's ResourceType.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ByCardResourceVictoryPointEffectUI : BaseVictoryPointEffectUI
{
    [SerializeField]
    private TextMeshProUGUI m_TxtVPAmount = null;

    [SerializeField]
    private TextMeshProUGUI m_TxtCardResourceAmount = null;

    [SerializeField]
    private Image m_CardResourceImage = null;

    [SerializeField]
    private CardResourceDataSet m_CardResourceDataSet = null;

    public override void ConfigureVPEffectUI(IncreaseVictoryPointEffect aCardVPEffect)
    {
        m_TxtVPAmount.text = aCardVPEffect.Value.ToString();
        m_TxtCardResourceAmount.text = aCardVPEffect.CardResourceAmount.ToString();
        m_CardResourceImage.sprite = m_CardResourceDataSet.GetResourceSpriteByResourceType(aCardVPEffect.ResourceType);
    }
}
