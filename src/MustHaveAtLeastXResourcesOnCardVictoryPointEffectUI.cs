/*
 * Fills a victory point effect widget with the effect's Value as the point amount and the sprite
 * that the CardResourceDataSet maps to the effect's ResourceType; no count is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MustHaveAtLeastXResourcesOnCardVictoryPointEffectUI : BaseVictoryPointEffectUI
{
    [SerializeField]
    private TextMeshProUGUI m_TxtVPAmount = null;

    [SerializeField]
    private Image m_CardResourceImage = null;

    [SerializeField]
    private CardResourceDataSet m_CardResourceDataSet = null;

    public override void ConfigureVPEffectUI(IncreaseVictoryPointEffect aCardVPEffect)
    {
        m_TxtVPAmount.text = aCardVPEffect.Value.ToString();
        m_CardResourceImage.sprite = m_CardResourceDataSet.GetResourceSpriteByResourceType(aCardVPEffect.ResourceType);
    }
}
