/*
 * Chooses prefabs and materials for each EGridTileType from a GridTileEffectDataSet, and tints the
 * board mesh by fading per-vertex colors. Init caches the mesh's vertices once and creates a
 * matching color array that starts fully transparent. ApplyTileTypeOnBoardMesh picks a color and
 * speed for a tile type and starts a LerpVertex coroutine. That coroutine finds the vertex nearest
 * a point and blends its color toward the target frame by frame, pushing the whole array to the
 * mesh each step. Every running coroutine writes into the same colors array, and Init must have
 * run before any of them starts.
 */
using LorvaTor;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VisualTileController : MonoBehaviour
{
	public MeshFilter planetMeshFilter;
	public GridTileEffectDataSet GridTileEffectDataSet;
	/// <summary>
	/// Mesh taken from planetMeshFilter.mesh, which Unity instantiates per filter, so color changes
	/// stay on this object.
	/// </summary>
	private Mesh planetMesh;
	/// <summary>
	/// Cached copy of the mesh vertices, used only for nearest-vertex lookups.
	/// </summary>
	private Vector3[] vertices;
	/// <summary>
	/// Per-vertex colors shared by all LerpVertex coroutines; each one overwrites only its own
	/// index but uploads the whole array.
	/// </summary>
	private Color32[] colors;
	private bool initialized;

	public float DefaultTileAlpha = 0.25f;

	private void Start()
	{
		Init();
	}

	public void Init()
	{
		// Start calls Init too, so this flag turns an earlier manual call plus Start into a single
		// setup.
		if (initialized)
			return;

		planetMesh = planetMeshFilter.mesh;
		vertices = planetMesh.vertices;

		colors = new Color32[vertices.Length];
		for (int i = 0; i < colors.Length; i++)
		{
			// Every vertex starts as transparent black, so untouched areas show no tint.
			colors[i] = new Color32(0, 0, 0, 0);
		}

		initialized = true;
	}

	public GameObject GetGridTilePrefab(EGridTileType aGridTileType)
	{
		// Normal and any type not listed below return null, so callers must handle a null prefab.
		GameObject prefab = null;

		switch (aGridTileType)
		{
			// Ocean and Flooding share the water prefab.
			case EGridTileType.Ocean:
			case EGridTileType.Flooding:
				prefab = GridTileEffectDataSet.PrefabWater;
				break;
			case EGridTileType.Greenery:
				prefab = GridTileEffectDataSet.PrefabGrass;
				break;
			case EGridTileType.City:
				prefab = GridTileEffectDataSet.PrefabCity;
				break;
			case EGridTileType.Capital:
				prefab = GridTileEffectDataSet.PrefabCapital;
				break;
			case EGridTileType.NaturalPreserve:
				prefab = GridTileEffectDataSet.PrefabNaturalPreserve;
				break;
			case EGridTileType.MiningArea:
				prefab = GridTileEffectDataSet.PrefabMiningArea;
				break;
			case EGridTileType.CommercialDistrict:
				prefab = GridTileEffectDataSet.PrefabCommercialDistrict;
				break;
			case EGridTileType.NuclearZone:
				prefab = GridTileEffectDataSet.PrefabNuclearZone;
				break;
			case EGridTileType.IndustrialCenter:
				prefab = GridTileEffectDataSet.PrefabIndustrialCenter;
				break;
			case EGridTileType.EcologicalZone:
				prefab = GridTileEffectDataSet.PrefabEcologicalZone;
				break;
			case EGridTileType.LavaFlows:
				prefab = GridTileEffectDataSet.PrefabLavaFlows;
				break;
			case EGridTileType.MoholeArea:
				prefab = GridTileEffectDataSet.PrefabMoholeArea;
				break;
			case EGridTileType.RestrictedArea:
				prefab = GridTileEffectDataSet.PrefabRestrictedArea;
				break;
			case EGridTileType.ReservedForPlayer:
				prefab = GridTileEffectDataSet.PrefabReservedTile;
				break;
			case EGridTileType.Normal:
				break;
			default:
				print("[VisualTileController] - The tile type " + aGridTileType + " is not handled");
				break;
		}

		return prefab;
	}

	public Material GetMaterialFromTileType(EGridTileType tileType, bool Default = false)
	{
		// HexGrayedMat is the fallback; e.g. ReservedForPlayer has a prefab but no case here, so
		// it gets the grayed material.
		Material material = GridTileEffectDataSet.HexGrayedMat;

		switch (tileType)
		{
			case EGridTileType.Normal:
				material = GridTileEffectDataSet.HexNormalMat;
				break;
			case EGridTileType.Ocean:
				material = GridTileEffectDataSet.HexWaterMat;

				// The Default flag changes the result only for Ocean.
				if (Default)
				{ material = GridTileEffectDataSet.HexDefaultWaterMat; }

				break;
			case EGridTileType.Flooding:
				material = GridTileEffectDataSet.HexFloodingMat;
				break;
			case EGridTileType.Greenery:
				material = GridTileEffectDataSet.HexGreeneryMat;
				break;
			case EGridTileType.City:
				material = GridTileEffectDataSet.HexCityMat;
				break;
			case EGridTileType.Capital:
				material = GridTileEffectDataSet.HexCapitalMat;
				break;
			case EGridTileType.NaturalPreserve:
				material = GridTileEffectDataSet.HexNaturalPreserveMat;
				break;
			case EGridTileType.MiningArea:
				material = GridTileEffectDataSet.HexMiningAreaMat;
				break;
			case EGridTileType.CommercialDistrict:
				material = GridTileEffectDataSet.HexCommercialDistrictMat;
				break;
			case EGridTileType.NuclearZone:
				material = GridTileEffectDataSet.HexNuclearZoneMat;
				break;
			case EGridTileType.IndustrialCenter:
				material = GridTileEffectDataSet.HexIndustrialCenterMat;
				break;
			case EGridTileType.EcologicalZone:
				material = GridTileEffectDataSet.HexEcologicalZoneMat;
				break;
			case EGridTileType.LavaFlows:
				material = GridTileEffectDataSet.HexLavaFlowsMat;
				break;
			case EGridTileType.MoholeArea:
				material = GridTileEffectDataSet.HexMoholeAreaMat;
				break;
			case EGridTileType.RestrictedArea:
				material = GridTileEffectDataSet.HexRestrictedAreaMat;
				break;
			// Ganymede has a material here but no prefab case in GetGridTilePrefab, which returns
			// null for it.
			case EGridTileType.Ganymede:
				material = GridTileEffectDataSet.HexGanymedeMat;
				break;
			default:
				print("[VisualTileController] - The tile type " + tileType + " is not handled");
				break;
		}

		return material;
	}

	#region vertex modification
	public void ApplyTileTypeOnBoardMesh(Vector3 point, EGridTileType tileSwitchType)
	{
		// Each call starts an independent coroutine, so two calls on the same point run at once
		// and the later writes win each frame.
		switch (tileSwitchType)
		{
			case EGridTileType.Normal:
				StartCoroutine(LerpVertex(point, GridTileEffectDataSet.ColorNormal, GridTileEffectDataSet.SpeedNormal));
				break;
			case EGridTileType.Ocean:
				StartCoroutine(LerpVertex(point, GridTileEffectDataSet.ColorWater, GridTileEffectDataSet.SpeedWater));
				break;
			case EGridTileType.Flooding:
				StartCoroutine(LerpVertex(point, GridTileEffectDataSet.ColorFlooding, GridTileEffectDataSet.SpeedFlooding));
				break;
			case EGridTileType.Greenery:
				StartCoroutine(LerpVertex(point, GridTileEffectDataSet.ColorGrass, GridTileEffectDataSet.SpeedGrass));
				break;
			case EGridTileType.City:
				StartCoroutine(LerpVertex(point, GridTileEffectDataSet.ColorCity, GridTileEffectDataSet.SpeedCity));
				break;
			case EGridTileType.Capital:
				StartCoroutine(LerpVertex(point, GridTileEffectDataSet.ColorCapital, GridTileEffectDataSet.SpeedCapital));
				break;
			case EGridTileType.NaturalPreserve:
				StartCoroutine(LerpVertex(point, GridTileEffectDataSet.ColorNaturalPreserve, GridTileEffectDataSet.SpeedNaturalPreserve));
				break;
			case EGridTileType.MiningArea:
				StartCoroutine(LerpVertex(point, GridTileEffectDataSet.ColorMiningArea, GridTileEffectDataSet.SpeedMiningArea));
				break;
			case EGridTileType.CommercialDistrict:
				StartCoroutine(LerpVertex(point, GridTileEffectDataSet.ColorCommercialDistrict, GridTileEffectDataSet.SpeedCommercialDistrict));
				break;
			case EGridTileType.NuclearZone:
				StartCoroutine(LerpVertex(point, GridTileEffectDataSet.ColorNuclearZone, GridTileEffectDataSet.SpeedNuclearZone));
				break;
			case EGridTileType.IndustrialCenter:
				StartCoroutine(LerpVertex(point, GridTileEffectDataSet.ColorIndustrialCenter, GridTileEffectDataSet.SpeedIndustrialCenter));
				break;
			case EGridTileType.EcologicalZone:
				StartCoroutine(LerpVertex(point, GridTileEffectDataSet.ColorEcologicalZone, GridTileEffectDataSet.SpeedEcologicalZone));
				break;
			case EGridTileType.LavaFlows:
				StartCoroutine(LerpVertex(point, GridTileEffectDataSet.ColorLavaFlows, GridTileEffectDataSet.SpeedLavaFlows));
				break;
			case EGridTileType.MoholeArea:
				StartCoroutine(LerpVertex(point, GridTileEffectDataSet.ColorMoholeArea, GridTileEffectDataSet.SpeedMoholeArea));
				break;
			case EGridTileType.RestrictedArea:
				StartCoroutine(LerpVertex(point, GridTileEffectDataSet.ColorRestrictedArea, GridTileEffectDataSet.SpeedRestrictedArea));
				break;
			case EGridTileType.Ganymede:
				// Ganymede reuses the Normal color and speed.
				StartCoroutine(LerpVertex(point, GridTileEffectDataSet.ColorNormal, GridTileEffectDataSet.SpeedNormal));
				break;
			default:
				print("[VisualTileController] - The tile type " + tileSwitchType + " is not handled");
				break;
		}
	}

	public IEnumerator LerpVertex(Vector3 point, Color col, float speed = 0.01f)
	{
		if (vertices == null)
			yield return null;

		int nearestIndex = NearestVertexTo(vertices, point);
		// The starting color is captured once, so the blend runs from the vertex's color at start
		// to col.
		Color baseCol = colors[nearestIndex];
		float f = 0;

		while (f < 1)
		{
			// f grows by speed per second; e.g. the default 0.01 needs 100 seconds, while a speed
			// of 0.5 finishes in 2 seconds.
			f = f + (speed * Time.deltaTime);

			// Clamping makes the final frame write exactly col and ends the loop.
			if (f > 1)
			{
				f = 1;
			}

			Color col2 = Color.Lerp(baseCol, col, f);

			colors[nearestIndex] = col2;
			// Reassigns the array every frame because editing the cached array alone does not
			// change the mesh.
			planetMesh.colors32 = colors;
			yield return null;
		}
	}

	/// <summary>
	/// Linear scan over squared distances, which avoids square roots; with the strict comparison
	/// ties keep the lowest index, and an empty array returns 0.
	/// </summary>
	private static int NearestVertexTo(Vector3[] vertices, Vector3 point)
	{
		float lastDistance = Mathf.Infinity;
		int nearestVertexIndex = 0;

		for (int vertexIndex = 0; vertexIndex < vertices.Length; vertexIndex++)
		{
			Vector3 vertex = vertices[vertexIndex];
			Vector3 diff = point - vertex;
			float distance = diff.sqrMagnitude;

			if (distance < lastDistance)
			{
				lastDistance = distance;
				nearestVertexIndex = vertexIndex;
			}
		}

		return nearestVertexIndex;
	}
	#endregion
}
