using System;
using System.IO;
using System.Linq;
using LorvaTor.ScreenModule;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>The start: the game's AppLauncher boots from the assets under src/Assets/ to the main menu.</summary>
    public class StartTests
    {
        [Fact(Skip = "The boot path is not in the build yet: TorsaNix misses AwardData, TorsaNix.Analytics.MATCH_STOP and the UserInterface.SSO popup")]
        public void BootsFromTheAssetsToTheMainMenuAndSavesTheConfiguration()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("TM_PERSISTENT_DATA_PATH", folder);
            EngineLoop.Reset();
            string assets = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../src/Assets"));
            AssetLoader.Use(assets);

            Object.Instantiate(AssetLoader.Load<GameObject>("Boot"));
            for (int i = 0; i < 600 && !MainMenuShown(); i++) EngineLoop.Tick(1f / 60f);

            Assert.True(MainMenuShown());
            Assert.True(File.Exists(Path.Combine(folder, "BaseConfiguration", "Configuration.json")));
        }

        private static bool MainMenuShown()
        {
            return Object.FindObjectsOfType<BaseScreen>().Any(s => s.ScreenEnumValue == EScreen.MainMenuScreen);
        }
    }
}
