/*
 * Shows one placement bonus icon on a board tile. Initialize hides the cost text, picks the sprite
 * for the bonus type from the shared data set, and records the type.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlacementBonusTile : MonoBehaviour {

    [Header("Bonus Image Bank")]
    public PlacementBonusTileDataSet PlacementBonusTileDataSet;

    [SerializeField]
    private Image m_ImgPlacementBonus;

    [SerializeField]
    private TextMeshProUGUI m_TextCost;

    public EBonusType BonusType;

    public void Initialize(EBonusType aBonusType, int CostValue = 0) {
        m_TextCost.gameObject.SetActive(false);
        // Types without a case keep whatever sprite the prefab already had.
        switch (aBonusType) {
            case EBonusType.Card:
                m_ImgPlacementBonus.sprite = PlacementBonusTileDataSet.CardBonusAsset;
                break;
            case EBonusType.Steel:
                m_ImgPlacementBonus.sprite = PlacementBonusTileDataSet.SteelBonusAsset;
                break;
            case EBonusType.Titanium:
                m_ImgPlacementBonus.sprite = PlacementBonusTileDataSet.TitaniumBonusAsset;
                break;
            case EBonusType.Plant:
                m_ImgPlacementBonus.sprite = PlacementBonusTileDataSet.PlantBonusAsset;
                break;
            case EBonusType.Heat:
                m_ImgPlacementBonus.sprite = PlacementBonusTileDataSet.HeatBonusAsset;
                break;
            case EBonusType.Temperature:
                m_ImgPlacementBonus.sprite = PlacementBonusTileDataSet.TemperatureBonusAsset;
                break;
            case EBonusType.WaterTile:
                m_ImgPlacementBonus.sprite = PlacementBonusTileDataSet.WaterBonusAsset;
                break;
            case EBonusType.Cost:
                m_ImgPlacementBonus.sprite = PlacementBonusTileDataSet.CostBonusAsset;
                // Only Cost shows the text, e.g. a CostValue of -3 displays "-3".
                m_TextCost.gameObject.SetActive(true);
                m_TextCost.text = "" + CostValue;
                break;
        }
        // The type is recorded even when no case matched.
        BonusType = aBonusType;
    }
}
