/*
 * Extends the standard initialization for a solo game. After the base setup, two city and greenery
 * pairs with no owner are placed at random on the board, and the current player is given one
 * action. Each pair takes a random free city slot and then a random free land slot within range 1
 * of it, both drawn from the game's synchronized random generator.
 */
using System;
using System.Linq;
using LorvaTor;
using UnityEngine;

[CreateAssetMenu (menuName = "State Machine/Phase/SoloInitializationPhase")]
[Serializable]
public class SoloInitializationPhase : InitializationPhase
{
    protected override void BeginState (IServiceProvider aServiceProvider)
    {
        base.BeginState (aServiceProvider);
        PlaceSoloTiles();

        MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayer.NbActionsLeft = 1;
    }

    private void PlaceSoloTiles ()
    {
        TM_Game         game = MonoSingleton<GameManager>.Instance.Game;
        TM_GameBoardData boardData = game.GameData.BoardData;

        var randomGenerator = game.GetRandomGeneratorService ().SynchronizedRandom;
        // Two passes give two pairs; the list of available city slots is fetched again in each
        // pass, after the previous pair is placed.
        for (int tileCount = 0; tileCount < 2; ++tileCount)
        {
            TM_GridSlotTileData tileToPlaceCity = null;
            TM_GridSlotTileData tileToPlaceGreenery = null;

            var availableCities = boardData.GetAvailableCitySlots (-1);

            while (tileToPlaceCity == null && tileToPlaceGreenery == null)
            {
                var cityIndex = randomGenerator.Next(0, availableCities.Count);
                tileToPlaceCity = availableCities [cityIndex];

                var availableGreenerySlots = boardData.GetAvailableTilesInRange(tileToPlaceCity.Infos.TileID, -1, 1, false).GetLandSlots().ToList();
                // A city with no free land slot in range is dropped and another random city is
                // drawn; the loop ends only when both slots are found.
                if (!availableGreenerySlots.Any())
                {
                    tileToPlaceCity = null;
                    tileToPlaceGreenery = null;
                    continue;
                }

                var randomIndex = randomGenerator.Next(0, availableGreenerySlots.Count);
                tileToPlaceGreenery = availableGreenerySlots [randomIndex];
            }

            PlaceTile (EGridTileType.City, tileToPlaceCity);
            PlaceTile (EGridTileType.Greenery, tileToPlaceGreenery);
        }
    }

    private void PlaceTile(EGridTileType aTileType, TM_GridSlotTileData aTileData)
    {
        HexagonalBoardTile tile = MonoSingleton<GameManager>.Instance.Game.Board.GetTileByID(aTileData.Infos.TileID);
        
        switch (aTileType)
        {
            case EGridTileType.City:
                // The board tile and the slot data both get owner -1, and the board tile is drawn
                // with a clear colour.
                tile.SetAsTileType (EGridTileType.City, Color.clear, -1);
                aTileData.PlaceTile(new TM_GridTileData (EGridTileType.City, -1));
                break;
            case EGridTileType.Greenery:
                tile.SetAsTileType (EGridTileType.Greenery, Color.clear, -1);
                aTileData.PlaceTile (new TM_GridTileData (EGridTileType.Greenery, -1));
                break;
        }
    }
}
