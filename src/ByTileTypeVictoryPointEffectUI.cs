/*
 * Fills a victory point effect widget with the effect's Value as the point amount, its TileAmount
 * as the count shown beside it, and the sprite that the CardResourceDataSet maps to the effect's
 * TileType.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ByTileTypeVictoryPointEffectUI : BaseVictoryPointEffectUI
{
    [SerializeField]
    private TextMeshProUGUI m_TxtVPAmount = null;

    [SerializeField]
    private TextMeshProUGUI m_TxtTileAmount = null;

    [SerializeField]
    private Image m_TileImage = null;

    [SerializeField]
    private CardResourceDataSet m_CardResourceDataSet = null;

    public override void ConfigureVPEffectUI(IncreaseVictoryPointEffect aCardVPEffect)
    {
        m_TxtVPAmount.text = aCardVPEffect.Value.ToString();
        m_TxtTileAmount.text = aCardVPEffect.TileAmount.ToString();
        m_TileImage.sprite = m_CardResourceDataSet.GetTileSpriteByTileType(aCardVPEffect.TileType);
    }
}
