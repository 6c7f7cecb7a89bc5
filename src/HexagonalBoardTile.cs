/*
 * Drives the look of one hex cell on the board. Initialize reads the slot data to name the tile,
 * build an optional location label and tooltip, and lay out up to three placement bonus icons. It
 * also captures the two base colours of the default material, then ResetTile puts the tile in its
 * idle state. Later calls swap the tile material, spawn a prefab for a placed tile type with a
 * matching sound, tint the tile with an owner colour and remove the bonus icons. Highlighting is
 * kept in the first material of a child mesh renderer, and Awake must run before Initialize
 * because it caches the parent controller and the placement object that spawned prefabs hang from.
 */
using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.Localization;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

[RequireComponent(typeof(VisualTilePlacement))]
public class HexagonalBoardTile : MonoBehaviour {

    [Header("Board Tile Info")]
    public int BoardTileID;
    /// <summary>
    /// Set only by Initialize; in this class it is used only to build the GameObject name.
    /// </summary>
    public Vector3 Position { get; private set; }
    public EGridTileLocationName GridLocationName { get; private set; }
    /// <summary>
    /// Written only when a spawned prefab carries a TileRandomizer; otherwise it keeps its previous
    /// value, which starts at 0.
    /// </summary>
    public int TileVarianceID { get; private set; }

    [Header("Placement Bonuses")]
    public GameObject PlacementBonusTilePrefab;
    /// <summary>
    /// The bonus count picks the layout: one anchor for a single bonus, the Duo pair for two, the
    /// Trio set for three.
    /// </summary>
    public GameObject PlacementBonusAnchorSolo;
    public GameObject PlacementBonusAnchorDuo1;
    public GameObject PlacementBonusAnchorDuo2;
    public GameObject PlacementBonusAnchorTrio1;
    public GameObject PlacementBonusAnchorTrio2;
    public GameObject PlacementBonusAnchorTrio3;

    /// <summary>
    /// Filled by CreatePlacementBonus and emptied by ClearPlacementBonuses, which destroys each
    /// icon it still holds.
    /// </summary>
    private List<PlacementBonusTile> m_PlacementBonusTiles = new List<PlacementBonusTile>();
    /// <summary>
    /// Read from the default material in Initialize; UnhighlightTile restores from them and the
    /// parameterless HighlightTile uses them.
    /// </summary>
    private Color m_MatColor1;
    private Color m_MatColor2;
    private bool m_IsHighlighted = false;
    private MeshRenderer m_ChildMeshRenderer;
    private VisualTileController m_VisualTileController;
    private VisualTilePlacement m_VisualTilePlacement;
    public EGridTileType DefaultMaterialType;
    /// <summary>
    /// At most one instance exists because SpawnGridTilePrefab removes the previous one first;
    /// while it is set, UnhighlightTile leaves the highlight mesh untouched.
    /// </summary>
    private GameObject m_GridTileObject = null;
    private PlayerMarker m_PlayerMarker = null;

    [Tooltip("You may not fill this field if you want it to have his own Text location")]
    public GameObject m_LocationTextPrefab;
    private TextMeshPro LocationText = null;

    /// <summary>
    /// RequireComponent puts a VisualTilePlacement on this object, and GetComponentInChildren
    /// checks the object itself first, so spawned prefabs end up parented under the tile's own
    /// placement component.
    /// </summary>
    public void Awake() {
        m_PlacementBonusTiles = new List<PlacementBonusTile>();
        m_VisualTileController = transform.parent.GetComponent<VisualTileController>();
        m_VisualTilePlacement = transform.GetComponentInChildren<VisualTilePlacement>();
    }

    public void Initialize(Vector3 aGridPosition, TM_GridSlotTileData gridSlotTileData) {
        Position = aGridPosition;
        BoardTileID = gridSlotTileData.Infos.TileID;
        // For example, Position (1,2,3) with ID 7 gives "HexTile [1,2,3] - ID - 7".
        name = "HexTile [" + Position.x + "," + Position.y + "," + Position.z + "] - ID - " + BoardTileID;
        // Takes the first MeshRenderer on a descendant and skips the tile's own renderer, which
        // carries the tile-type material; the highlight methods write to this child renderer.
        m_ChildMeshRenderer = System.Array.Find(GetComponentsInChildren<MeshRenderer>(), r => r.gameObject != gameObject);
        string.Format("No mesh renderer was found in this tile ({0}) children !", name);
        // Old labels, tooltips and icons are cleared first so re-initializing a tile does not
        // stack duplicates.
        ClearLocationName();
        InitializeLocationName(gridSlotTileData.Infos.LocationName);
        ClearPlacementBonuses();
        // The cost is negated, so a CostValue of 3 reaches each icon as -3 and a Cost bonus shows
        // "-3".
        InitializePlacementBonuses(gridSlotTileData.Infos.Bonuses, -gridSlotTileData.Infos.CostValue);
        DefaultMaterialType = gridSlotTileData.Infos.TileType;
        Material virginMaterial = transform.parent.GetComponent<VisualTileController>().GetMaterialFromTileType(DefaultMaterialType, true);
        m_MatColor1 = virginMaterial.GetColor("_Color1");
        m_MatColor2 = virginMaterial.GetColor("_Color2");
        // Must come last: it uses DefaultMaterialType and the two colours set just above.
        ResetTile();
    }

    public void InitializeLocationName(EGridTileLocationName locationName) {
        GridLocationName = locationName;
        // The name is stored even when nothing is created, because PlayTilePlacementSound reads it
        // for city sounds.
        if (GridLocationName != EGridTileLocationName.None && m_LocationTextPrefab != null) {
            LocationText = Instantiate(m_LocationTextPrefab).GetComponent<TextMeshPro>();
            LocationText.transform.SetParent(transform);
            LocationText.transform.localPosition = Vector3.zero;
            // The enum name forms the key, e.g. PhobosSpaceHaven looks up
            // "Board/loc_PhobosSpaceHaven".
            LocationText.text = LocalizationInterface.GetLocalizedText("Board/loc_" + locationName);

            // The location enum value indexes the parent's tooltip list; locations past its end
            // get a label but no tooltip.
            if (transform.parent.GetComponent<TilesTooltipList>().LocationsTooltips.Count > (int)GridLocationName) {
                // On ajoute le tooltip correspondant
                gameObject.AddComponent<TooltipTrigger>().TooltipPanel = transform.parent.GetComponent<TilesTooltipList>().LocationsTooltips[(int)GridLocationName].TooltipPanel;
                gameObject.GetComponent<TooltipTrigger>().TooltipPanelPc = transform.parent.GetComponent<TilesTooltipList>().LocationsTooltips[(int)GridLocationName].TooltipPanelPc;
            }
        }
    }

    public void ClearLocationName() {
        if (LocationText != null) {
            // DestroyImmediate removes the label and triggers at once, so the
            // GetComponent<TooltipTrigger> call in InitializeLocationName, made in the same frame,
            // cannot find an old trigger.
            DestroyImmediate(LocationText.gameObject);
        }

        TooltipTrigger[] tooltipTriggers = GetComponents<TooltipTrigger>();
        foreach (TooltipTrigger trigger in tooltipTriggers) {
            DestroyImmediate(trigger);
        }
    }

    public void InitializePlacementBonuses(List<EBonusType> aPlacementBonuses, int CostValue = 0) {
        // Clear only forgets earlier icons without destroying them, which is why Initialize calls
        // ClearPlacementBonuses first.
        m_PlacementBonusTiles.Clear();
        if (aPlacementBonuses.Count == 1) {
            CreatePlacementBonus(aPlacementBonuses[0], PlacementBonusAnchorSolo.transform, CostValue);
        }
        if (aPlacementBonuses.Count == 2) {
            CreatePlacementBonus(aPlacementBonuses[0], PlacementBonusAnchorDuo1.transform, CostValue);
            CreatePlacementBonus(aPlacementBonuses[1], PlacementBonusAnchorDuo2.transform, CostValue);
        }
        if (aPlacementBonuses.Count == 3) {
            CreatePlacementBonus(aPlacementBonuses[0], PlacementBonusAnchorTrio1.transform, CostValue);
            CreatePlacementBonus(aPlacementBonuses[1], PlacementBonusAnchorTrio2.transform, CostValue);
            CreatePlacementBonus(aPlacementBonuses[2], PlacementBonusAnchorTrio3.transform, CostValue);
        }
        // With more than three bonuses, no branch above runs, so the error is logged and no icons
        // are created; an empty list also creates none.
        if (aPlacementBonuses.Count > 3) {
            TorsaNix.Utils.AsmoLogger.Error("Board", "[HexagonalBoardTile] - The number of placement bonuses is " + aPlacementBonuses.Count + ". There should be less than 3 bonuses per tile.");
        }
    }

    private void CreatePlacementBonus(EBonusType aBonusType, Transform aPlacementBonusAnchor, int CostValue = 0) {
        // A water bonus also switches the tile to the Flooding material and paints that type on
        // the board mesh.
        if (aBonusType == EBonusType.WaterTile) {
            SetupIce();
        }
        // Instantiated as a child of the anchor so the icon takes the anchor's position.
        var placementBonusTile = Instantiate(PlacementBonusTilePrefab, aPlacementBonusAnchor).GetComponent<PlacementBonusTile>();
        placementBonusTile.Initialize(aBonusType, CostValue);
        m_PlacementBonusTiles.Add(placementBonusTile);
    }

    public void ClearPlacementBonuses() {
        // The null check skips icons that were already destroyed elsewhere.
        for (int i = m_PlacementBonusTiles.Count - 1; i >= 0; i--) {
            if (m_PlacementBonusTiles[i] != null) {
                DestroyImmediate(m_PlacementBonusTiles[i].gameObject);
            }
        }
        m_PlacementBonusTiles.Clear();
    }

    /// <summary>
    /// With Default true only the renderer material changes; with false the tile type is also
    /// painted onto the parent's board mesh at this tile's local position.
    /// </summary>
    public void SetMaterialByGridTileType(EGridTileType TileType, bool Default = false) {
        GetComponent<MeshRenderer>().material = transform.parent.GetComponent<VisualTileController>().GetMaterialFromTileType(TileType, Default);

        if (!Default) {
            transform.parent.GetComponent<VisualTileController>().ApplyTileTypeOnBoardMesh(transform.localPosition, TileType);
        }
    }

    public void ResetMaterial() {
        GetComponent<MeshRenderer>().material = transform.parent.GetComponent<VisualTileController>().GetMaterialFromTileType(DefaultMaterialType, true);
    }

    private void SetMaterialPlayerColor(Color aOwnerColor) {
        // Only _Color2 changes, which leaves _Color1 of the current material as it was.
        GetComponent<MeshRenderer>().material.SetColor("_Color2", aOwnerColor);
    }

    public void SetupIce() {
        SetMaterialByGridTileType(EGridTileType.Flooding);
    }

    public void SetAsOceanTile() {
        SetMaterialByGridTileType(EGridTileType.Ocean);
        SpawnGridTilePrefab(EGridTileType.Ocean);
        // Ocean tiles lose their bonus icons after the ocean prefab is spawned.
        ClearPlacementBonuses();
    }

    public void SetAsTileType(EGridTileType aGridTileType, Color aPlayerColor, int aPlayerID = -1) {
        TooltipTrigger tooltipTrigger = GetComponent<TooltipTrigger>();
        if (tooltipTrigger != null) {
            tooltipTrigger.DisableTooltip();
        }

        // ReservedForPlayer keeps the current material, as does any tile whose ID is above 61;
        // only the owner colour and prefab change in those cases.
        if (aGridTileType != EGridTileType.ReservedForPlayer && BoardTileID <= 61) {
            SetMaterialByGridTileType(aGridTileType);
        }
        SetMaterialPlayerColor(aPlayerColor);
        // A clear owner colour also hides the highlight mesh by zeroing its alpha.
        if (aPlayerColor == Color.clear) {
            m_ChildMeshRenderer.materials[0].SetFloat("_Alpha", 0f);
        }
        SpawnGridTilePrefab(aGridTileType, aPlayerID);
        ClearPlacementBonuses();
    }

    public void ResetTile() {
        SetMaterialByGridTileType(DefaultMaterialType, true);
        SetMaterialPlayerColor(Color.white);
        RemovePlayerMarker();
        // The prefab must be removed before UnhighlightTile runs, because UnhighlightTile only
        // restores the highlight mesh when no prefab is set.
        RemoveSpawnedObject();
        UnhighlightTile();
    }

    private void SpawnGridTilePrefab(EGridTileType aGridTileType, int aPlayerID = -1) {
        GameObject gridTilePrefab = m_VisualTileController.GetGridTilePrefab(aGridTileType);
        // When the controller has no prefab for the type, nothing happens and any existing spawned
        // object is kept.
        if (gridTilePrefab != null) {
            RemoveSpawnedObject();
            m_GridTileObject = Instantiate(gridTilePrefab, m_VisualTilePlacement.transform);
            // The sound plays only once the game has started and not while a saved game is being
            // reloaded, so a reload does not replay every placement.
            if (!GameManager.Instance.Game.GameFlow.IsReloadingGame && GameManager.Instance.Game.GameFlow.IsStarted) {
                PlayTilePlacementSound(aGridTileType);
            }

            // A reserved tile with a player ID shows that player's corporation icon, which is read
            // from the game's board data.
            if (aPlayerID != -1 && aGridTileType == EGridTileType.ReservedForPlayer) {
                var playerData = GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerID);
                m_GridTileObject.GetComponent<ReservedTileController>().SetCorporationSprite(playerData.Corporation);
            }

            var tileRandomizer = m_GridTileObject.GetComponent<TileRandomizer>();
            if (tileRandomizer != null) {
                // The tile ID and type are passed to the randomizer, and the variant it returns is
                // kept on the tile.
                TileVarianceID = tileRandomizer.RandomizeTile(BoardTileID, aGridTileType);
            }
        }
    }

    private void PlayTilePlacementSound(EGridTileType aGridTileType) {
        // Types without a case play no sound; city sounds also depend on the tile's location name.
        switch (aGridTileType) {
            case EGridTileType.Ocean:
                AudioInterface.PlaySound("SFX_TILE_OCEANPLACEMENT");
                break;
            case EGridTileType.Flooding:
                AudioInterface.PlaySound("SFX_TILE_ICEMELTING");
                break;
            case EGridTileType.City:
                if (GridLocationName == EGridTileLocationName.PhobosSpaceHaven) {
                    AudioInterface.PlaySound("SFX_TILE_PHOBOS");
                } else if (GridLocationName == EGridTileLocationName.GanymedeColony) {
                    AudioInterface.PlaySound("SFX_TILE_GANYMEDE");
                } else {
                    AudioInterface.PlaySound("SFX_TILE_CITYPLACEMENT");
                }
                break;
            case EGridTileType.Greenery:
                AudioInterface.PlaySound("SFX_TILE_GREENERYPLACEMENT");
                break;
            case EGridTileType.Capital:
                AudioInterface.PlaySound("SFX_TILE_CAPITAL");
                break;
            case EGridTileType.NaturalPreserve:
                AudioInterface.PlaySound("SFX_TILE_NATURAL");
                break;
            case EGridTileType.MiningArea:
                AudioInterface.PlaySound("SFX_TILE_MINING");
                break;
            case EGridTileType.CommercialDistrict:
                AudioInterface.PlaySound("SFX_TILE_COMMERCIAL");
                break;
            case EGridTileType.NuclearZone:
                AudioInterface.PlaySound("SFX_TILE_NUCLEAR");
                break;
            case EGridTileType.IndustrialCenter:
                AudioInterface.PlaySound("SFX_TILE_INDUSTRIAL");
                break;
            case EGridTileType.EcologicalZone:
                AudioInterface.PlaySound("SFX_TILE_ECO");
                break;
            case EGridTileType.LavaFlows:
                AudioInterface.PlaySound("SFX_TILE_VOLCANO");
                break;
            case EGridTileType.MoholeArea:
                AudioInterface.PlaySound("SFX_TILE_MOHOLE");
                break;
            case EGridTileType.RestrictedArea:
                AudioInterface.PlaySound("SFX_TILE_RESTRICTED");
                break;
            case EGridTileType.ReservedForPlayer:
                AudioInterface.PlaySound("SFX_TILE_RESERVED");
                break;
        }
    }

    private void RemoveSpawnedObject() {
        if (m_GridTileObject) {
            Destroy(m_GridTileObject);
            // Destroy takes effect at the end of the frame, but the field is cleared right away so
            // later checks in the same frame see no prefab.
            m_GridTileObject = null;
        }
    }

    public void HighlightTile() {
        HighlightTile(m_MatColor1, m_MatColor2);
    }

    public void HighlightTile(Color aHighlightColor1, Color aHighlightColor2) {
        TooltipTrigger tooltipTrigger = GetComponent<TooltipTrigger>();
        if (tooltipTrigger != null) {
            // The attached tooltip is told to reset its saved material before the highlight
            // colours are written.
            tooltipTrigger.ResetMaterialSaved();
        }

        m_ChildMeshRenderer.materials[0].SetColor("_Color1", aHighlightColor1);
        m_ChildMeshRenderer.materials[0].SetColor("_Color2", aHighlightColor2);
        // A highlight always forces full alpha, even on a tile whose alpha was set to 0 by a clear
        // owner colour.
        m_ChildMeshRenderer.materials[0].SetFloat("_Alpha", 1f);
        m_IsHighlighted = true;
    }

    public void UnhighlightTile() {
        // With a spawned prefab present, the mesh keeps its current values and only the flag is
        // cleared.
        if (m_GridTileObject == null) {
            m_ChildMeshRenderer.materials[0].SetColor("_Color1", m_MatColor1);
            m_ChildMeshRenderer.materials[0].SetColor("_Color2", m_MatColor1);
            // Idle alpha comes from the controller's DefaultTileAlpha, and _Highlight is set back
            // to 0.
            m_ChildMeshRenderer.materials[0].SetFloat("_Alpha", m_VisualTileController.DefaultTileAlpha);
            m_ChildMeshRenderer.materials[0].SetFloat("_Highlight", 0);
        }
        m_IsHighlighted = false;
    }

    public bool IsHighlighted() {
        return m_IsHighlighted;
    }

    public void PlacePlayerMarker(Color aOwnerColor) {
        // The marker is created from the board's prefab and centred on the tile by the next line.
        m_PlayerMarker = Instantiate(MonoSingleton<GameManager>.Instance.Game.Board.PlayerMarkerPrefab, transform).GetComponent<PlayerMarker>();
        m_PlayerMarker.transform.localPosition = new Vector3(0, 0, 0);
        m_PlayerMarker.SetColor(aOwnerColor);
    }

    public void RemovePlayerMarker() {
        if (m_PlayerMarker != null) {
            Destroy(m_PlayerMarker.gameObject);
            m_PlayerMarker = null;
        }
    }
}
