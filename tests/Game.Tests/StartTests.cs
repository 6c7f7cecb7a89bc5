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
        [Fact]
        public void BootsToTheMainMenuAndASecondBootFindsTheSavedConfiguration()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("TM_PERSISTENT_DATA_PATH", folder);

            // The main menu's Start runs through (version text, Resume state, first-time popups) once the hub is up.
            FreshStart();
            Boot(() => MainMenuScreen.HasBeenShown);
            Assert.True(MainMenuShown() && MainMenuScreen.HasBeenShown);
            Assert.True(File.Exists(Path.Combine(folder, "BaseConfiguration", "Configuration.json")));
            var release = ScriptableObject.CreateInstance<SliderSettingsChangedArgs>();
            release.NewValue = 0.25f;
            ApplicationManager.Instance.OnMusicVolumeChangeWhenRelease(null, release);

            // The intro (and the main menu after it) plays once a process, so this boot waits for the configuration.
            Boot(() => ApplicationManager.IsInstantiated && ApplicationManager.Instance.Configuration != null);
            Assert.Equal(0.25f, ApplicationManager.Instance.Configuration.Settings.MusicVolumePercentage);
        }

        /// <summary>The game quits and its objects go (the SDK's root is not asked for again as they go), so the next boot is a fresh start.</summary>
        internal static void FreshStart()
        {
            var quitting = typeof(TorsaNix.Foundation.CoreApplication).GetProperty("IsQuitting");
            quitting.SetValue(null, true);
            EngineLoop.Reset();
            // A root an earlier teardown asked for while the old one went is in no scene the reset unloads
            if (TorsaNix.Foundation.CoreApplication.HasInstance) Object.DestroyImmediate(TorsaNix.Foundation.CoreApplication.Instance.gameObject);
            quitting.SetValue(null, false);
            typeof(BackgroundScreen).GetField("m_IsAppBooting", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, true);
            MainMenuScreen.HasBeenShown = false;
        }

        private static void Boot(Func<bool> aDone)
        {
            EngineLoop.Reset();
            AssetLoader.Use(Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../src/Assets")));
            Object.Instantiate(AssetLoader.Load<GameObject>("Boot"));
            for (int i = 0; i < 600 && !aDone(); i++) EngineLoop.Tick(1f / 60f);
        }

        private static bool MainMenuShown()
        {
            return Object.FindObjectsOfType<BaseScreen>().Any(s => s.ScreenEnumValue == EScreen.MainMenuScreen);
        }
    }
}
