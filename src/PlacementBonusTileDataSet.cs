/*
 * Asset holding one sprite per placement bonus type; PlacementBonusTile reads the matching field
 * when it sets up an icon.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "PlacementBonusDataSet", menuName = "ScriptableObject/PlacementBonus/PlacementBonusDataSet")]
public class PlacementBonusTileDataSet : ScriptableObject {

    [Header("Placement Bonus Assets")]
    public Sprite CardBonusAsset;
    public Sprite SteelBonusAsset;
    public Sprite TitaniumBonusAsset;
    public Sprite PlantBonusAsset;
    public Sprite HeatBonusAsset;
    public Sprite TemperatureBonusAsset;
    public Sprite WaterBonusAsset;
    public Sprite CostBonusAsset;
}
