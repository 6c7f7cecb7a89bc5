using System;
using System.IO;
using System.Linq;
using System.Reflection;
using LorvaTor.ScreenModule;
using TorsaNix.Foundation;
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
            // The intro plays once a process (a static): a boot in an earlier test played it, so this one is a fresh start again.
            MainMenuScreen.HasBeenShown = false;
            typeof(BackgroundScreen).GetField("m_IsAppBooting", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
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

        private static void Boot(Func<bool> aDone)
        {
            Reset();
            AssetLoader.Use(Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../src/Assets")));
            Object.Instantiate(AssetLoader.Load<GameObject>("Boot"));
            for (int i = 0; i < 600 && !aDone(); i++) EngineLoop.Tick(1f / 60f);
        }

        //! Clears the engine as at quit, so the behaviours that go do not make a new SDK root on their way, and the
        //! next boot plays the intro (once a process) as the first one does
        internal static void Reset()
        {
            // A game left running ends its flow as the game's quit does, so its states' static listeners go
            if (LorvaTor.MonoSingleton<GameManager>.IsInstantiated && GameManager.Instance.Game != null) GameManager.Instance.Game.GameFlow.Stop();
            PropertyInfo quitting = typeof(CoreApplication).GetProperty("IsQuitting");
            quitting.SetValue(null, true);
            EngineLoop.Reset();
            quitting.SetValue(null, false);
            typeof(CoreApplication).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            typeof(BackgroundScreen).GetField("m_IsAppBooting", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
            MainMenuScreen.HasBeenShown = false;
        }

        private static bool MainMenuShown()
        {
            return Object.FindObjectsOfType<BaseScreen>().Any(s => s.ScreenEnumValue == EScreen.MainMenuScreen);
        }
    }
}
