/*
 * Checks that choices made on the settings screen are stored and come back on the next start.
 * Controls are reached by transform paths on active screens. The first test boots in a new data
 * folder, clicks through the menus and boots again to read the saved configuration. The second
 * test shows a saved animation speed missing from the list being replaced by the list's first
 * entry.
 */
using System;
using System.IO;
using System.Linq;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.Variables;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestHost;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>Settings: choices made on Options → Settings are the next start's configuration.</summary>
    public class SettingsTests
    {
        [Fact]
        public void ChoicesOnTheSettingScreenAreFoundByTheNextStart()
        {
            NewDataFolder();
            try
            {
                Boot();

                Click("Buttons/Options");
                Click("Settings");
                Slider music = Control<Slider>("MusicVolume/Slider");
                music.value = 0.4f;
                // The pointer-up is raised by hand on the slider's event trigger, as releasing the
                // handle would after a drag.
                music.GetComponent<EventTrigger>().OnPointerUp(new PointerEventData(EventSystem.current));
                Click("AutoEndTurn/Switch");
                Click("PlanetShift/Switch");
                Click("AnimationSpeed/Next");
                Click("Resolution/Next");
                // Picking French switches texts at once, shown by the French labels here and,
                // after two backs, on the main menu.
                Click("Languages/French");
                Assert.Equal("Rapide", Control<TextMeshProUGUI>("AnimationSpeed/Fast").text);
                Click("Back");
                Click("Back");
                Assert.Equal("Quitter", Control<TextMeshProUGUI>("Buttons/Quit/Text").text);

                // English is forced before the second boot, so reading French afterwards proves it
                // came from the saved settings.
                LocalizationInterface.Language = "English";
                Boot();
                ApplicationSettings settings = ApplicationManager.Instance.Configuration.Settings;
                Assert.Equal(0.4f, settings.MusicVolumePercentage);
                Assert.True(settings.DoAutomaticallyEndTurn);
                Assert.False(settings.DoEnablePlanetShift);
                Assert.Equal("AnimationSpeedFast", settings.AnimationSpeedFactor.name);
                Assert.Equal("French", LocalizationInterface.Language);
                // The engine keeps the resolution: Settings shows it again.
                for (int i = 0; i < 300 && Control<Button>("Buttons/Options") == null; i++) EngineLoop.Tick(1f / 60f);
                Click("Buttons/Options");
                Click("Settings");
                Assert.Equal("1280x720:60Hz", Control<TextMeshProUGUI>("Resolution/Value").text);
            }
            finally { LocalizationInterface.Language = "English"; }
        }

        [Fact]
        public void ASavedAnimationSpeedNotInTheListFallsBackToTheFirst()
        {
            var list = ScriptableObject.CreateInstance<AnimationSpeedVariableList>();
            list.Add(ScriptableObject.CreateInstance<AnimationSpeedVariable>());
            var saved = ScriptableObject.CreateInstance<AnimationSpeedVariable>();
            saved.name = "AnimationSpeedRemoved";
            var settings = new ApplicationSettings { AnimationSpeedFactor = saved };
            // The saved speed is not in the list, so rebinding swaps it for the list's first
            // entry, here the only one added.
            settings.RebindScriptableVariables(list);
            Assert.Same(list[0], settings.AnimationSpeedFactor);
        }

        private static T Control<T>(string aPath) where T : Component
        {
            // Only active, visible screens are searched, and the first matching transform that is
            // itself active supplies the component. Before a manager exists the result is null,
            // which lets callers poll while booting.
            return ScreenManager.IsInstantiated ? ScreenManager.Instance.GetActiveScreens().Where(s => s.gameObject.activeInHierarchy)
                .Select(s => s.transform.Find(aPath)).FirstOrDefault(t => t != null && t.gameObject.activeInHierarchy)?.GetComponent<T>() : null;
        }
    }
}
