using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorvaTor.SaveModule;
using LorvaTor.ScreenModule;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using UnityEngine;
using Xunit;
using static Game.Tests.TestHost;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>Saved games: migrated at boot by SaveGameManager.Initialize, listed on the Resume screen.</summary>
    public class SavesTests
    {
        [Fact]
        public void ABootMigratesAnOlderSaveKeepingItsGameStateAndRemovesOneThatCannotBeMigrated()
        {
            NewDataFolder();
            Boot();
            // A version 8 save whose DrawCard event on card 143 has its child ids in the old order (step 9 swaps them).
            var drawCard = new GameActionEvent(1, 1, (int)EActionType.DrawCard) { GameActionID = "1", Cards = new List<int> { 143 } };
            drawCard.SubActionEvents.Add(new GameActionEvent(1, 1, (int)EActionType.PlayCard) { GameActionID = "1.3" });
            drawCard.SubActionEvents.Add(new GameActionEvent(1, 1, (int)EActionType.Response_GenerateNewChildNode) { GameActionID = "1.5" });
            Write("Local_0001_2020-01-01", 8, drawCard);
            Write("Local_0002_2020-01-01", 6, new GameActionEvent(1, 1, (int)EActionType.DrawCard));

            Boot();
            LocalGameSave migrated = SaveGameManager.Instance.GetLocalGames().Single();
            Assert.Equal("Local_0001_2020-01-01", migrated.SaveFileName);
            Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "LocalGameSave", "Local_0002_2020-01-01.json")));

            // The migrated save was written back with its game state: a third boot reads it at the current version.
            Boot();
            LocalGameSave reloaded = SaveGameManager.Instance.GetLocalGames().Single();
            Assert.Equal(SaveGameManager.Instance.GameSaveVersioning.CurrentSaveVersion, reloaded.SaveVersion);
            var subActions = ((GameActionEvent)reloaded.GameStateBase.Events.Single()).SubActionEvents;
            Assert.Equal(new[] { "1.5", "1.3" }, subActions.Select(e => e.GameActionID));
        }

        [Fact]
        public void AGameLeftDuringItsActionsResumesFromTheResumeScreenAtTheSameTurn()
        {
            string folder = NewDataFolder();
            Boot();
            Click("No");
            Click("Solo");
            Click("Play");
            Play(EStateMachine.Action);   // corporation and cards chosen: the save holds the setup
            int credits = GameManager.Instance.Game.GameData.GetPlayerBoardData(1).ResourceBank[EResourceType.MegaCredit].Quantity;

            // A new start: Resume lists the save with its generation, Play loads it at the player's turn.
            Environment.SetEnvironmentVariable("TM_PERSISTENT_DATA_PATH", folder);
            Boot();
            Click("Resume");
            Assert.Equal("1", Object.FindObjectOfType<ResumeGameScreenGameInfo>().GenerationText.text);
            Click("Play");
            for (int i = 0; i < 600 && !(GameManager.Instance.Game != null && GameManager.Instance.Game.InitializationComplete && GameManager.Instance.Game.GameFlow.CurrentPhase == EStateMachine.Action); i++) EngineLoop.Tick(0.1f);
            Assert.Equal(EStateMachine.Action, GameManager.Instance.Game.GameFlow.CurrentPhase);
            Assert.Equal(1, GameManager.Instance.Game.GameInfo.CurrentPlayerLocalId);
            Assert.Equal(credits, GameManager.Instance.Game.GameData.GetPlayerBoardData(1).ResourceBank[EResourceType.MegaCredit].Quantity);
            // Saved events are replayed without asking again: no setup screen is left over the game.
            Assert.False(ScreenManager.Instance.IsScreenShown(EScreen.CorporationSelectionPopup));
        }

        private static void Write(string aName, int aVersion, IEvent aEvent)
        {
            var save = new LocalGameSave { SaveFileName = aName, SaveVersion = aVersion, GameStateBase = new GameStateBase(),
                StateSummary = TerraformingMarsProto.TerraformingMarsProtoExtensions.GenerateDefaultStateSummary() };
            save.GameStateBase.Events.Add(aEvent);
            save.Save();
        }
    }
}
