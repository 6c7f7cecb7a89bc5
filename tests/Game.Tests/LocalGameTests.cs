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
            try
            {
                StartLocalGameAgainstAnAI();

                Play(() => GameManager.Instance.Game.GameData.GenerationLevel == 2);
                TMP_Text generation = GameManager.Instance.Game.HUD.GlobalParameters.GenerationLevelCounter.GetComponentInChildren<TMP_Text>();
                Play(() => generation.text == "2");

                Assert.Equal(2, GameManager.Instance.Game.GameData.GenerationLevel);
                Assert.Equal("2", generation.text);
                Assert.NotNull(GameManager.Instance.Game.GameInfo.LocalGameSave);
            }
            finally { EngineLoop.BuildScene = null; }
        }

        /// <summary>Boots to the main menu and creates a local game with one human and one AI.</summary>
        private static void StartLocalGameAgainstAnAI()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("TM_PERSISTENT_DATA_PATH", folder);
            SavesTests.Boot();

            Click("Local");
            Click("Add player");
            Click("AI easy");
            AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.ForceGameSeed(12);
            Click("Create");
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

        private static List<BaseScreen> Screens()
        {
            return ScreenManager.Instance.GetActiveScreens().Where(s => s != null && s.gameObject.activeInHierarchy).ToList();
        }

        private static bool Shown(EScreen aScreen)
        {
            return ScreenManager.IsInstantiated && Screens().Any(s => s.ScreenEnumValue == aScreen);
        }

        /// <summary>Clicks the first shown, interactable button whose object name or label is aName; false when none.</summary>
        private static bool Click(string aName)
        {
            Button button = Screens().SelectMany(s => s.GetComponentsInChildren<Button>())
                .FirstOrDefault(b => b.interactable && (b.name == aName || b.GetComponentInChildren<TMP_Text>()?.text == aName));
            if (button == null) return false;
            var click = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
            foreach (IPointerClickHandler handler in button.GetComponents<IPointerClickHandler>()) handler.OnPointerClick(click);
            for (int i = 0; i < 30; i++) EngineLoop.Tick(1f / 60f);
            return true;
        }
    }
}
