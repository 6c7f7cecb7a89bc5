using System;
using System.IO;
using System.Linq;
using LorvaTor.ScreenModule;
using TorsaNix.UserInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>Analytics: with the Development configuration the community hub's analytics tab shows the events.</summary>
    public class AnalyticsTests
    {
        [Fact]
        public void AScreenThePlayerOpensIsAnEventInTheHubsAnalyticsLog()
        {
            Environment.SetEnvironmentVariable("TM_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            StartTests.Reset();
            AssetLoader.Use(Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../src/Assets")));
            AssetLoader.Load<RuntimeConfig>("RuntimeConfig").configurationType = RuntimeConfig.ConfigurationType.Development;
            MainMenuScreen.HasBeenShown = false;
            Object.Instantiate(AssetLoader.Load<GameObject>("Boot"));
            Frames(600, () => MainMenuScreen.HasBeenShown);

            // Five clicks in the top right corner show the debug tools in the hub.
            Input.mousePosition = new Vector3(Screen.width - 10, Screen.height - 10, 0);
            for (int i = 0; i < 5; i++)
            {
                Input.SetMouseButton(0, true); Frames(1);
                Input.SetMouseButton(0, false); Frames(1);
            }
            Click("Content/AnalyticsLogContent(Clone)/Log/Clear");
            Click("Buttons/Quit");   // the main menu asks to confirm in the generic popup

            AnalyticsLogTableViewCell cell = Object.FindObjectsOfType<AnalyticsLogTableViewCell>().Single(c => c.gameObject.activeInHierarchy);
            Assert.Equal("1 events", Object.FindObjectOfType<AnalyticsLogContentController>().transform.Find("Log/Message").GetComponent<TMPro.TMP_Text>().text);
            Assert.Equal("<b>SCREEN_DISPLAY</b> [ name = GenericPopup ]", cell.GetComponentInChildren<TMPro.TMP_Text>().text);
        }

        private static void Frames(int aCount, Func<bool> aDone = null)
        {
            for (int i = 0; i < aCount && (aDone == null || !aDone()); i++) EngineLoop.Tick(1f / 60f);
        }

        private static void Click(string aPath)
        {
            Button button = Object.FindObjectsOfType<Button>().First(b => b.gameObject.activeInHierarchy && PathOf(b.transform).EndsWith(aPath));
            foreach (IPointerClickHandler handler in button.GetComponents<IPointerClickHandler>())
                handler.OnPointerClick(new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left });
            Frames(30);
        }

        private static string PathOf(Transform aObject)
        {
            return aObject.parent == null ? aObject.name : PathOf(aObject.parent) + "/" + aObject.name;
        }
    }
}
