using System;
using System.IO;
using LorvaTor.EltaVio;
using TMPro;
using UnityEngine;
using Xunit;
using static Game.Tests.TestHost;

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
            string folder = NewDataFolder();
            Boot();

            Click("Local");
            Click("Add player");
            Click("AI easy");
            AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.ForceGameSeed(12);
            Click("Create");
        }
    }
}
