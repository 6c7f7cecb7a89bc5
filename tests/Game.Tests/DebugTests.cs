using System;
using System.IO;
using System.Linq;
using System.Reflection;
using LorvaTor.Console;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>Debug tools: a development build opens the debug screen from the hub's tools tab; its cheats and the console run.</summary>
    public class DebugTests
    {
        [Fact]
        public void TheDebugScreensCheatChangesTheAnimationSpeedAndItsConsoleCallsAMethodOnAnInstance()
        {
            Environment.SetEnvironmentVariable("TM_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            StartTests.Reset();
            AssetLoader.Use(Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../src/Assets")));
            AssetLoader.Load<RuntimeConfig>("RuntimeConfig").configurationType = RuntimeConfig.ConfigurationType.Development;
            Debug.isDebugBuild = true;
            try
            {
                MainMenuScreen.HasBeenShown = false;
                typeof(BackgroundScreen).GetField("m_IsAppBooting", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);   // the intro, once a process
                Object.Instantiate(AssetLoader.Load<GameObject>("Boot"));
                Frames(600, () => MainMenuScreen.HasBeenShown);

                // DEBUG shows the hub's debug tabs; the application tools tab opens the debug screen on its main menu page.
                Click("Debug");
                Object.FindObjectsOfType<Toggle>().Last(t => PathOf(t.transform).Contains("TabBar/")).isOn = true;
                Frames(5);
                Click("ApplicationToolsContent(Clone)/DebugScreen");
                Dropdown speeds = Object.FindObjectsOfType<Dropdown>().Single();
                speeds.value = speeds.options.FindIndex(o => o.text.StartsWith("AnimationSpeedFast"));
                Click("DebugAutoElement(Clone)/Execute");
                Assert.Equal("AnimationSpeedFast", ApplicationManager.Instance.Configuration.Settings.AnimationSpeedFactor.name);

                // ShowConsole (the page's fifth Auto entry), then a type's member: its instances are listed, Return calls it.
                Click("DebugAutoElement(Clone)/Execute", 4);
                ConsoleScreen console = Object.FindObjectOfType<ConsoleScreen>();
                console.InputField.text = "DebugFPSCounter.IsFPSActive";
                Input.SetKey(KeyCode.Return, true); Frames(1);
                Input.SetKey(KeyCode.Return, false); Frames(1);
                Assert.Equal("FPS", console.InstanceParent.GetComponentInChildren<ConsoleInstanceElement>().Text.text);
                Assert.Equal("FPS : False\n", console.OutputText.text);
            }
            finally { Debug.isDebugBuild = false; }
        }

        private static void Frames(int aCount, Func<bool> aDone = null)
        {
            for (int i = 0; i < aCount && (aDone == null || !aDone()); i++) EngineLoop.Tick(1f / 60f);
        }

        private static void Click(string aPath, int aSkip = 0)
        {
            Button button = Object.FindObjectsOfType<Button>().Where(b => b.gameObject.activeInHierarchy && PathOf(b.transform).EndsWith(aPath)).Skip(aSkip).First();
            foreach (IPointerClickHandler handler in button.GetComponents<IPointerClickHandler>())
                handler.OnPointerClick(new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left });
            Frames(5);
        }

        private static string PathOf(Transform aObject)
        {
            return aObject.parent == null ? aObject.name : PathOf(aObject.parent) + "/" + aObject.name;
        }
    }
}
