using System;
using System.IO;
using TorsaNix.Foundation;
using UnityEngine;
using Xunit;
using static Game.Tests.TestHost;

namespace Game.Tests
{
    /// <summary>The start: the game's AppLauncher boots from the assets under src/Assets/ to the main menu.</summary>
    public class StartTests
    {
        [Fact]
        public void BootsToTheMainMenuAndASecondBootFindsTheSavedConfiguration()
        {
            string folder = NewDataFolder();

            // The main menu's Start runs through (version text, Resume state, first-time popups) once the hub is up.
            Boot();
            Assert.True(Shown(EScreen.MainMenuScreen) && MainMenuScreen.HasBeenShown);
            Assert.True(File.Exists(Path.Combine(folder, "BaseConfiguration", "Configuration.json")));
            var release = ScriptableObject.CreateInstance<SliderSettingsChangedArgs>();
            release.NewValue = 0.25f;
            ApplicationManager.Instance.OnMusicVolumeChangeWhenRelease(null, release);

            Boot();
            Assert.Equal(0.25f, ApplicationManager.Instance.Configuration.Settings.MusicVolumePercentage);
        }
    }
}
