using System;
using System.IO;
using System.Linq;
using LorvaTor.Console;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestHost;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>Debug tools: a development build opens the debug screen from the hub's tools tab; its cheats and the console run.</summary>
    public class DebugTests
    {
        [Fact]
        public void TheDebugScreensCheatsChangeTheAnimationSpeedAndAGamesCreditsAndItsConsoleCallsAMethodOnAnInstance()
        {
            NewDataFolder();
            Debug.isDebugBuild = true;   // the test's own development build
            try
            {
                Boot(() => AssetLoader.Load<RuntimeConfig>("RuntimeConfig").configurationType = RuntimeConfig.ConfigurationType.Development);
                // AppLauncher skips the debug-only modules: the test starts the DebugModule itself.
                LorvaTor.BaseModule module = AssetLoader.Load<LorvaTor.BaseModule>("Modules/DebugModule");
                module.GlobalInit(new GameObject("Modules").transform);
                module.OnInitiationCompleted();

                // DEBUG shows the hub's debug tabs; the application tools tab opens the debug screen on its main menu page.
                Click("Debug");
                Click("TabBar/Tab(Clone)", 2);
                Click("ApplicationToolsContent(Clone)/DebugScreen");
                Dropdown speeds = Object.FindObjectsOfType<Dropdown>().Single();
                speeds.value = speeds.options.FindIndex(o => o.text.StartsWith("AnimationSpeedFast"));
                Click("DebugAutoElement(Clone)/Execute");
                Assert.Equal("AnimationSpeedFast", ApplicationManager.Instance.Configuration.Settings.AnimationSpeedFactor.name);

                // ShowConsole (the page's fifth Auto entry), then a type's member: its instances are listed, Return calls it.
                Click("DebugAutoElement(Clone)/Execute", 5);
                ConsoleScreen console = Object.FindObjectOfType<ConsoleScreen>();
                console.InputField.text = "DebugFPSCounter.IsFPSActive";
                Input.SetKey(KeyCode.Return, true); Frames(1);
                Input.SetKey(KeyCode.Return, false); Frames(1);
                Assert.Equal("FPS", console.InstanceParent.GetComponentInChildren<ConsoleInstanceElement>().Text.text);
                Assert.Equal("FPS : False\n", console.OutputText.text);

                // Then a solo game: the debug screen stays over it, and the gameplay page's first entry (Add Resources, with
                // player 1 and MegaCredit chosen) adds the typed amount, which the HUD's tray shows.
                Click("ConsoleScreen(Clone)/Back");   // the console pauses the game while it is open
                Click("No"); Click("Solo"); Click("Play");
                Play(EStateMachine.Action);
                TMP_Text credits = Object.FindObjectsOfType<TMP_Text>().Single(t => PathOf(t.transform).EndsWith("HUD_PlayerTray(Clone)/Resources/MegaCredit/Txt_Value"));
                int before = int.Parse(credits.text);
                Click("Overlay/Next");
                Object.FindObjectOfType<DebugScreen>().GetComponentsInChildren<DebugAutoElement>()[0].GetComponentInChildren<TMP_InputField>().text = "10";
                Click("DebugAutoElement(Clone)/Execute");
                Frames(120);
                Assert.Equal((before + 10).ToString(), credits.text);
            }
            finally { Debug.isDebugBuild = false; }
        }
    }
}
