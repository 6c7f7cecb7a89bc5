/*
 * Asset holding the visual settings for board hexes: materials, tint colours, animation speeds and
 * spawned prefabs for each tile kind. The fields are edited in the Unity Inspector, where the
 * Header attributes group them.
 */
using UnityEngine;
using  TorsaNix.Foundation;

public class GridTileEffectDataSet : ScriptableObject
{
	[Header("Materials")]
	
	public Material HexGrayedMat;
	public Material HexNormalMat;
	public Material HexGreeneryMat;
	public Material HexCityMat;
	public Material HexWaterMat;
	public Material HexFloodingMat;
	public Material HexDefaultWaterMat;
	public Material HexCapitalMat;
    public Material HexNaturalPreserveMat;
    public Material HexMiningAreaMat;
	public Material HexCommercialDistrictMat;
    public Material HexNuclearZoneMat;
    public Material HexIndustrialCenterMat;
    public Material HexEcologicalZoneMat;
	public Material HexLavaFlowsMat;
	public Material HexMoholeAreaMat;
	public Material HexRestrictedAreaMat;
	public Material HexGanymedeMat;
	
	[Header("Colors")]
	
	public Color32 ColorNormal;
	public Color32 ColorGrass;
	public Color32 ColorCity;
	public Color32 ColorWater;
	public Color32 ColorFlooding;
	public Color32 ColorCapital;
	public Color32 ColorNaturalPreserve;
	public Color32 ColorMiningArea;
	public Color32 ColorCommercialDistrict;
	public Color32 ColorNuclearZone;
	public Color32 ColorIndustrialCenter;
	public Color32 ColorEcologicalZone;
	public Color32 ColorLavaFlows;
	public Color32 ColorMoholeArea;
	public Color32 ColorRestrictedArea;
	
	[Header("Animation Speeds")]
	
	public float SpeedNormal;
	public float SpeedGrass;
	public float SpeedCity;
	public float SpeedWater;
	public float SpeedFlooding;
	public float SpeedCapital;
	public float SpeedNaturalPreserve;
	public float SpeedMiningArea;
	public float SpeedCommercialDistrict;
	public float SpeedNuclearZone;
	public float SpeedIndustrialCenter;
	public float SpeedEcologicalZone;
	public float SpeedLavaFlows;
	public float SpeedMoholeArea;
	public float SpeedRestrictedArea;

	[Header("Prefabs")]
	
	public GameObject PrefabGrass;
	public GameObject PrefabCity;
	public GameObject PrefabWater;
	public GameObject PrefabCapital;
	public GameObject PrefabNaturalPreserve;
	public GameObject PrefabMiningArea;
	public GameObject PrefabCommercialDistrict;
	public GameObject PrefabNuclearZone;
	public GameObject PrefabIndustrialCenter;
	public GameObject PrefabEcologicalZone;
	public GameObject PrefabLavaFlows;
	public GameObject PrefabMoholeArea;
	public GameObject PrefabRestrictedArea;
	public GameObject PrefabReservedTile;
}
