using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorvaTor.EltaVio;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>A local game against an AI, from the main menu's Local button, played with the screens' controls.</summary>
    public class LocalGameTests
    {
        [Fact]
        public void AGameAgainstAnAIReachesTheNextGeneration()
        {
            StartLocalGameAgainstAnAI();

            Play(() => GameManager.Instance.Game.GameData.GenerationLevel == 2);
            TMP_Text generation = GameManager.Instance.Game.HUD.GlobalParameters.GenerationLevelCounter.GetComponentInChildren<TMP_Text>();
            Play(() => generation.text == "2");

            Assert.Equal(2, GameManager.Instance.Game.GameData.GenerationLevel);
            Assert.Equal("2", generation.text);
            Assert.NotNull(GameManager.Instance.Game.GameInfo.LocalGameSave);
        }

        [Fact]
        public void AnEndedGameShowsEachPlayersScoreAndDoneLeavesIt()
        {
            string folder = StartLocalGameAgainstAnAI();
            Play(() => GameManager.Instance.Game.GameFlow.CurrentPhase == EStateMachine.Action);
            DebugGameCheats.InstantWin();

            Play(() => Shown(EScreen.ResultScreen));

            List<PlayerScoreData> scores = GameManager.Instance.Game.ScoreManager.GetPlayerScores();
            List<string> texts = Texts(EScreen.ResultScreen);
            Assert.Equal(2, scores.Count);
            Assert.Single(scores, s => s.IsWinner);
            foreach (PlayerScoreData score in scores)
                Assert.Contains(score.FinalScore.ToString(), texts);
            Assert.Single(Directory.GetFiles(Path.Combine(folder, "LocalGameSave")));

            Click("Done");
            Click("Yes");
            Tick(120);
            Assert.Null(GameManager.Instance.Game);
            Assert.Empty(Directory.GetFiles(Path.Combine(folder, "LocalGameSave")));
            Assert.True(Shown(EScreen.MainMenuScreen));
        }

        /// <summary>Boots to the main menu and creates a local game with one human and one AI; returns the save folder.</summary>
        private static string StartLocalGameAgainstAnAI()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("TM_PERSISTENT_DATA_PATH", folder);
            EngineLoop.Reset();
            AssetLoader.Use(Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../src/Assets")));
            EngineLoop.BuildScene = name => Object.Instantiate(AssetLoader.Load<GameObject>("Scenes/" + name));
            Object.Instantiate(AssetLoader.Load<GameObject>("Boot"));
            for (int i = 0; i < 600 && !Shown(EScreen.MainMenuScreen); i++) EngineLoop.Tick(1f / 60f);

            Click("Local");
            Click("Add player");
            Click("AI easy");
            AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.ForceGameSeed(12);
            Click("Create");
            return folder;
        }

        /// <summary>Plays the human's part until aDone: keeps the offered corporation and cards, answers popups, passes.</summary>
        private static void Play(Func<bool> aDone)
        {
            for (int i = 0; i < 3000 && !(GameManager.Instance.Game != null && GameManager.Instance.Game.InitializationComplete && aDone()); i++)
            {
                EngineLoop.Tick(0.1f);
                if (i % 5 != 0) continue;
                if (Shown(EScreen.GenericPopup)) { if (!Click("OK")) Click("Yes"); }
                else if (Shown(EScreen.CorporationSelectionPopup)) Click("Confirm");
                else if (Shown(EScreen.CardSelectionScreen)) Click("DoneButton");
                else if (Shown(EScreen.HUDScreen) && GameManager.Instance.Game.GameFlow.CurrentPhase == EStateMachine.Action) Click("EndTurnPanel");
            }
        }

        private static void Tick(int aFrames)
        {
            for (int i = 0; i < aFrames; i++) EngineLoop.Tick(1f / 60f);
        }

        private static List<BaseScreen> Screens()
        {
            return ScreenManager.Instance.GetActiveScreens().Where(s => s != null && s.gameObject.activeInHierarchy).ToList();
        }

        private static bool Shown(EScreen aScreen)
        {
            return ScreenManager.IsInstantiated && Screens().Any(s => s.ScreenEnumValue == aScreen);
        }

        private static List<string> Texts(EScreen aScreen)
        {
            return Screens().Where(s => s.ScreenEnumValue == aScreen).SelectMany(s => s.GetComponentsInChildren<TMP_Text>()).Select(t => t.text).ToList();
        }

        /// <summary>Clicks the first shown, interactable button whose object name or label is aName; false when none.</summary>
        private static bool Click(string aName)
        {
            Button button = Screens().SelectMany(s => s.GetComponentsInChildren<Button>())
                .FirstOrDefault(b => b.interactable && (b.name == aName || b.GetComponentInChildren<TMP_Text>()?.text == aName));
            if (button == null) return false;
            var click = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
            foreach (IPointerClickHandler handler in button.GetComponents<IPointerClickHandler>()) handler.OnPointerClick(click);
            Tick(30);
            return true;
        }
    }
}
