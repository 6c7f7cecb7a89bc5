using System;
using System.IO;
using System.Linq;
using LorvaTor.SaveModule;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using Xunit;
using static Game.Tests.TestHost;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>A game's end: the final plant conversion and end game phases, the scores and the result screen.</summary>
    public class EndGameTests
    {
        [Fact]
        public void ASoloGameEndsAfterItsLastGenerationWithItsScoresByCategoryAndDoneRemovesItsSave()
        {
            string folder = NewDataFolder();
            Boot();
            Click("No");
            Click("Solo");
            Click("Play");
            Play(EStateMachine.Action);

            // A known position in the last generation (the Solo machine ends after generation 14): TR 20, a
            // milestone, a city next to a greenery, a card worth 3 victory points, 8 plants for the final conversion,
            // and the temperature raised one step in the player's turn (one more TR once the next action plays).
            TM_Game game = GameManager.Instance.Game;
            TM_PlayerBoardData board = game.GameData.GetPlayerBoardData(1);
            game.GameData.GenerationLevel = 14;
            board.IncreaseTerraformingRating(20 - board.TerraformingRating);
            game.GameData.MilestonesData.PurchaseAchievement(EMilestoneType.Mayor, 1);
            // (a city slot with no greenery around it yet, next to a free land slot)
            TM_GameBoardData grid = game.GameData.BoardData;
            TM_GridSlotTileData city = grid.GetAvailableCitySlots(1).First(s => grid.GetTileSlotsInRange(s.Infos.TileID, EGridTileType.Greenery).Count == 0
                && grid.GetAvailableLandSlots(1).Any(l => l != s && grid.GetTileSlotsInRange(s.Infos.TileID).Contains(l)));
            TM_GridSlotTileData greenery = grid.GetAvailableLandSlots(1).First(l => l != city && grid.GetTileSlotsInRange(city.Infos.TileID).Contains(l));
            city.PlaceTile(new TM_GridTileData(EGridTileType.City, 1));
            greenery.PlaceTile(new TM_GridTileData(EGridTileType.Greenery, 1));
            int card = GameManager.Instance.DataSet.CardDataSet.Cards.First(c => c.Color != ECardColor.Red).CardId;
            board.VictoryPointBank.AddVictoryPointEffect(new IncreaseVictoryPointEffect { VPEffect = ECardVPEffect.Static, Value = 3 }, card);
            game.GameData.TemperatureLevel.IncreaseValue(1);
            board.ResourceBank.Plant.SetQuantityValue(8);
            board.ResourceBank.Plant.SetProductionQuantityValue(0);
            string save = game.GameInfo.LocalGameSave.SaveFileName;

            // The player passes; after production, the final conversion places a greenery on a highlighted tile next
            // to the city (the final greeneries raise no oxygen), then the end game shows the result screen.
            Play(EStateMachine.FinalPlantConversion);
            Func<HexagonalBoardTile> nextToCity = () => Object.FindObjectsOfType<HexagonalBoardTile>().FirstOrDefault(t => t.IsHighlighted()
                && grid.GetTileSlotsInRange(city.Infos.TileID).Any(s => s.Infos.TileID == t.BoardTileID));
            for (int i = 0; i < 300 && nextToCity() == null; i++) EngineLoop.Tick(0.1f);
            Tap(nextToCity());
            Play(EStateMachine.EndGame);
            ResultScreen result = null;
            for (int i = 0; i < 600 && (result == null || result.State != EPlayerResultState.ScoreBoard); i++) { EngineLoop.Tick(0.1f); result = Object.FindObjectOfType<ResultScreen>(); }
            Assert.Equal(EPlayerResultState.ScoreBoard, result.State);

            PlayerScoreData score = game.ScoreManager.GetPlayerScores().Single(s => s.PlayerLocalId == 1);
            Assert.Equal(new[] { 21, 5, 0, 2, 2, 3, 33 }, new[] { EScoreType.TerraFormingScore, EScoreType.MilestonesScore, EScoreType.AwardsScore,
                EScoreType.CitiesScore, EScoreType.GreeneriesScore, EScoreType.VictoryPoints, EScoreType.FinalScore }.Select(score.GetScorePerType));
            Assert.True(score.IsWinner);
            // The player's row shows the same (awards, milestones, TR, cities, greeneries, cards, total) and no winner label: the title tells
            // that the planet was not terraformed in time.
            PlayerResultScore row = result.GetComponentsInChildren<PlayerResultScore>().Single();
            Assert.Equal("0|5|21|2|2|3|33", string.Join("|", row.GetComponentsInChildren<TextMeshProUGUI>().Select(t => t.text).Where(t => t.Length > 0)));
            Assert.Equal("The planet is not terraformed: you lose.", result.transform.Find("TxtWinnerTitle").GetComponent<TextMeshProUGUI>().text);

            // Done leaves the game: its save is removed and the main menu comes back.
            Click("Done");
            Click("Yes");
            for (int i = 0; i < 300 && !ScreenManager.Instance.GetActiveScreens().Any(s => s != null && s.ScreenEnumValue == EScreen.MainMenuScreen); i++) EngineLoop.Tick(0.1f);
            Assert.Contains(ScreenManager.Instance.GetActiveScreens(), s => s != null && s.ScreenEnumValue == EScreen.MainMenuScreen);
            Assert.DoesNotContain(SaveGameManager.Instance.GetLocalGames(), s => s.SaveFileName == save);
            Assert.False(File.Exists(Path.Combine(folder, "LocalGameSave", save + ".json")));
        }

        [Fact]
        public void AHotSeatGameWhoseScoresTieIsWonByTheMostCredits()
        {
            NewDataFolder();
            Boot();
            Click("No");
            Click("Local");
            Click("Add player");
            Click("Human");
            Click("Create");
            Play(EStateMachine.Action);

            // The first player completes the terraforming in their turn: each step of each parameter (19, 14, 9)
            // gives them one rating once their next action (the pass) plays. No plants for a final conversion.
            TM_Game game = GameManager.Instance.Game;
            int first = game.GameInfo.CurrentPlayerLocalId, second = game.GameInfo.GetPlayersLocalIDs().Single(id => id != first);
            TM_PlayerBoardData a = game.GameData.GetPlayerBoardData(first), b = game.GameData.GetPlayerBoardData(second);
            int rating = a.TerraformingRating;
            game.GameData.OceanLevel.IncreaseValue(100);
            game.GameData.TemperatureLevel.IncreaseValue(100);
            game.GameData.OxygenLevel.IncreaseValue(100);
            foreach (TM_PlayerBoardData board in new[] { a, b }) { board.ResourceBank.Plant.SetQuantityValue(0); board.ResourceBank.Plant.SetProductionQuantityValue(0); }

            // The first player passes (their ratings play one by one), then the second; the last generation's
            // production ends the game. The second player ties on rating and holds 5 more credits.
            Click("EndTurnPanel");
            Click("Yes");
            for (int i = 0; i < 600 && a.TerraformingRating < rating + 42; i++) EngineLoop.Tick(0.1f);
            Play(EStateMachine.FinalPlantConversion);
            Assert.Equal(rating + 42, a.TerraformingRating);
            b.IncreaseTerraformingRating(a.TerraformingRating - b.TerraformingRating);
            b.ResourceBank.MegaCredits.SetQuantityValue(a.ResourceBank.MegaCredits.Quantity + 5);
            Play(EStateMachine.EndGame);
            ResultScreen result = null;
            for (int i = 0; i < 600 && (result == null || result.State != EPlayerResultState.ScoreBoard); i++) { EngineLoop.Tick(0.1f); result = Object.FindObjectOfType<ResultScreen>(); }

            PlayerScoreData[] scores = game.ScoreManager.GetPlayerScores().OrderBy(s => s.PlayerLocalId != second).ToArray();
            Assert.Equal(scores[0].FinalScore, scores[1].FinalScore);
            Assert.Equal(new[] { true, false }, scores.Select(s => s.IsWinner));
            Assert.All(scores, s => Assert.True(s.HasEquality));
            string name = GameManager.Instance.DataSet.ColorBank.GetPlayerColorDefinition(b.PlayerColor).GetLocalizedName();
            Assert.Equal(name + " wins!", result.transform.Find("TxtWinnerTitle").GetComponent<TextMeshProUGUI>().text);
        }
    }
}
