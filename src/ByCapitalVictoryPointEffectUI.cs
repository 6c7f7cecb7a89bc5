/*
 * Fills a victory point effect widget with the effect's Value as the point amount, a fixed count
 * of 1, and the ocean tile sprite looked up in the CardResourceDataSet; only Value is read from
 * the effect.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ByCapitalVictoryPointEffectUI : BaseVictoryPointEffectUI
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
        m_TxtTileAmount.text = "1";
        m_TileImage.sprite = m_CardResourceDataSet.GetTileSpriteByTileType(EGridTileType.Ocean);
    }
}
