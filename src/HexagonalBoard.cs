/*
 * Builds the view of the hex board from game data and keeps it in step with that data. Initialize
 * pairs each child tile with its grid slot by ID, applies any custom setup to both the view and
 * the data, then subscribes to global parameter changes, which tween the planet's grass overlay.
 * Grid, keyed by board tile ID, is the lookup shared by the setup, highlight and redraw methods,
 * and it holds only tiles that had matching data. Initialize is a coroutine and must finish before
 * the highlight helpers are used, and OnDestroy removes the event subscription.
 */
using System.Collections;
using System.Collections.Generic;
using TorsaNix.Utils;
using DG.Tweening;
using UnityEngine;

public class HexagonalBoard : MonoBehaviour
{
	[Header("Board Material")]
	
	public MeshRenderer PlanetMeshRenderer;
	public MeshRenderer HaloMeshRenderer;
	public MeshRenderer StarsMeshRenderer;


	[Header("Board Tile")] 
	
	public Transform HexagonalBoardTileContainer;
	
	[Header("Player Markers")]
	
	public GameObject PlayerMarkerPrefab;
	
	private bool m_IsInitialized;

	
	private Sequence PlanetTween;
	
	public Dictionary<int, HexagonalBoardTile> Grid { get; private set; }
	
	[Header("Tooltips")]
	
	public Transform MobileTooltipIndicator;
	public Transform MobileTooltipCanvas;

	public IEnumerator Initialize(TM_GameBoardData aBoardData)
	{
		AsmoLogger.Info("Board data", "Creating Board");
		Grid = new Dictionary<int, HexagonalBoardTile>();

		HexagonalBoardTile[] hexagonalBoardTiles = HexagonalBoardTileContainer.GetComponentsInChildren<HexagonalBoardTile>();

		// Each tile with matching data is initialized and registered, then the loop yields one
		// frame, which spreads the work across frames. Grid.Add throws if two child tiles share an
		// ID.
		for (int i = 0; i < hexagonalBoardTiles.Length; i++)
		{
			HexagonalBoardTile tile = hexagonalBoardTiles[i];
			TM_GridSlotTileData tmp = aBoardData.GetGridElementByID(tile.BoardTileID);
			if (tmp != null)
			{
				tile.Initialize(tmp.Infos.TilePosition, tmp);
				Grid.Add(tile.BoardTileID, hexagonalBoardTiles[i]);
				yield return null;
			}
		}	

		InitializeCustomSetup(GameManager.Instance.Game.GameInfo.CustomSetupData);
		
		AsmoLogger.Info("Board data", "Finished creating board");
		
		var gameData = GameManager.Instance.Game.GameData;
		// The flag is set right after subscribing so that OnDestroy unsubscribes only when this
		// subscription actually happened.
		TM_GlobalParameterData.OnGlobalParameterChanged += OnGlobalParameterChangedHandler;
		m_IsInitialized = true;
			
		// Called once directly with its default arguments so the overlay matches the current
		// parameters before any change is raised.
		OnGlobalParameterChangedHandler();

		SetBackgroundMap(GameManager.Instance.DataSet.GetBoardDataSet(GameManager.Instance.Game.GameInfo.BoardType));
	}


	public void SetBackgroundMap(TM_BoardDataSet board)
	{
		PlanetMeshRenderer.material.SetTexture("_MainTex", board.BoardGroundTexture);
		StarsMeshRenderer.material.SetTexture("_MainTex", board.StarsTexture);
		HaloMeshRenderer.material.SetColor("_TintColor", board.BoardColor);
	}

	public void OnDestroy()
	{
		// Unsubscribing is skipped once the game manager or the game is gone.
		if (m_IsInitialized && GameManager.IsInstantiated && GameManager.Instance.Game != null)
		{
			TM_GlobalParameterData.OnGlobalParameterChanged -= OnGlobalParameterChangedHandler;
		}
		
		m_IsInitialized = false;
	}

    public void RedrawBoardBasedOnGameData()
    {                
        TM_GameBoardData boardData = GameManager.Instance.Game.GameData.BoardData;
        foreach (KeyValuePair<int, HexagonalBoardTile> pair in Grid)
        {
            HexagonalBoardTile hexTile = pair.Value;

            // Only tiles whose slot holds no placed tile are reset, and tiles with a placed tile
            // keep their current look.
            if (boardData.GetGridElementByID(hexTile.BoardTileID).PlacedTile == null)
            {
                hexTile.ResetTile();
            }
        }
    }


	private void OnGlobalParameterChangedHandler(int value = 0, TM_GlobalParameterData param = null) {
		// Killing the tween without completing it leaves the overlay at its current value, which
		// is then read as the start of the new tween, so rapid changes continue smoothly.
		if (this.PlanetTween != null)
			PlanetTween.Kill(false);

		float from = GameManager.Instance.Game.Board.PlanetMeshRenderer.material.GetFloat("_GrassOverlay");
		
		// Tweens over one second to half the completion value; for example, a completion of 0.6
		// gives a target of 0.3.
		PlanetTween = DOTween.Sequence().Append(DOTween.To(a => {
			GameManager.Instance.Game.Board.PlanetMeshRenderer.material.SetFloat("_GrassOverlay", a);
		}, from, 0.5f * GameManager.Instance.Game.GameData.GetGlobalParameterCompletionPercentage(), 1f));
	}

	#region Setup Management
	
	private void InitializeCustomSetup(TM_CustomSetupData aSetupData)
	{
		if (aSetupData == null)
		{
			return;
		}

		foreach (int playerID in GameManager.Instance.Game.GameInfo.GetPlayersLocalIDs())
		{
			SetupCustomGridTiles(aSetupData, playerID);
		}

		SetupCustomPlacedOceanTiles(aSetupData);
	}

	private void SetupCustomGridTiles(TM_CustomSetupData aSetupData, int aPlayerLocalID)
	{
		TM_PlayerBoardData playerBoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerLocalID);
		PlayerColorDefinition playerColorDefinition = GameManager.Instance.DataSet.ColorBank.GetPlayerColorDefinition(playerBoardData.PlayerColor);

		// Custom players are indexed by local ID minus one, so player 1 reads entry 0.
		TM_CustomPlayer customPlayer = aSetupData.CustomPlayers[aPlayerLocalID - 1];

		foreach (KeyValuePair<int, HexagonalBoardTile> pair in Grid)
		{
			HexagonalBoardTile hexTile = pair.Value;

			for (int currentOwnedTileIndex = 0; currentOwnedTileIndex < customPlayer.OwnedTiles.Count; currentOwnedTileIndex++)
			{
				// Each grid tile takes the first matching owned entry. The view gets that tile
				// type in the player's main colour, its bonuses are cleared, and the same tile is
				// placed in the game data for that player.
				if (pair.Key == customPlayer.OwnedTiles[currentOwnedTileIndex].TileID)
				{
					hexTile.SetAsTileType(customPlayer.OwnedTiles[currentOwnedTileIndex].GridTileType, playerColorDefinition.MainColor);
					
					hexTile.ClearPlacementBonuses();

					GameManager.Instance.Game.GameData.BoardData.GridData.GetElementAtGridPosition(hexTile.Position).PlaceTile(new TM_GridTileData(customPlayer.OwnedTiles[currentOwnedTileIndex].GridTileType, aPlayerLocalID));
					break;
				}
			}
		}
	}

	private void SetupCustomPlacedOceanTiles(TM_CustomSetupData aSetupData)
	{
		foreach (KeyValuePair<int, HexagonalBoardTile> pair in Grid)
		{
			HexagonalBoardTile hexTile = pair.Value;

			for (int currentPlacedTileIndex = 0; currentPlacedTileIndex < aSetupData.PlacedTiles.Count; currentPlacedTileIndex++)
			{
                if (pair.Key == aSetupData.PlacedTiles[currentPlacedTileIndex].TileID)
				{
					// Ocean tiles are set in both the view and the data without an owner.
					hexTile.SetAsOceanTile();

					hexTile.ClearPlacementBonuses();

					GameManager.Instance.Game.GameData.BoardData.GridData.GetElementAtGridPosition(hexTile.Position).PlaceTile(new TM_GridTileData(EGridTileType.Ocean));
					break;
				}
			}
		}
	}
	
	#endregion Setup Management
	
	#region Highlight Management
	
	public void HighlightTile(int aBoardTileID)
	{
		GetTileByID(aBoardTileID).HighlightTile();
	}

	public void HighlightTile(int aBoardTileID, Color aHighlightColor1, Color aHighlightColor2)
	{
		GetTileByID(aBoardTileID).HighlightTile(aHighlightColor1, aHighlightColor2);
	}

	public void UnhighlightTile(int aBoardTileID)
	{
		GetTileByID(aBoardTileID).UnhighlightTile();
	}

	public void UnhighlightAllTiles()
	{
		foreach (HexagonalBoardTile hTile in Grid.Values)
		{
			if (hTile != null)
			{
				hTile.UnhighlightTile();
			}
		}
	}
	
	public HexagonalBoardTile GetTileByID(int aBoardTileID)
	{
		// Whatever the assert does, the dictionary indexer throws KeyNotFoundException for an
		// unknown ID.
		Assert.IsTrue(IsBoardTileIDValid(aBoardTileID), $"There is no Grid Tile element of ID: {aBoardTileID}");
		return Grid[aBoardTileID];
	}
	
	#endregion Highlight Management
	
	#region Utilities
	
	private bool IsBoardTileIDValid(int aBoardTileID)
	{
		return Grid.ContainsKey(aBoardTileID);
	}
	
	/// <summary>
	/// Example: a size of 1, spacing of 0.1 and position (2, 1, 3) give z = -(3 × 0.9) = -2.7 and x
	/// = (2 - 1) × 0.55 = 0.55, with y left at 0.
	/// </summary>
	private static Vector3 CalculateBoardTilePosition(Vector3 aTilePosition, float aTileSize, float aTileSpacing)
	{
		var dist = aTileSize / 2F;
		var tileHeight = aTileSize * .8F;

		Vector3 position = Vector3.zero;
		position.z = -(aTilePosition.z * (tileHeight + aTileSpacing));
		position.x = (aTilePosition.x - aTilePosition.y) * (dist + aTileSpacing / 2F);
		return position;
	}
	
	#endregion Utilities
}
