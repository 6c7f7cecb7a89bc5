using System;
using System.IO;
using System.Linq;
using System.Reflection;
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
            EngineLoop.Reset();
            AssetLoader.Use(Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../src/Assets")));
            AssetLoader.Load<RuntimeConfig>("RuntimeConfig").configurationType = RuntimeConfig.ConfigurationType.Development;
            MainMenuScreen.HasBeenShown = false;
            typeof(BackgroundScreen).GetField("m_IsAppBooting", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);   // the intro, once a process
            Object.Instantiate(AssetLoader.Load<GameObject>("Boot"));
            Frames(600, () => MainMenuScreen.HasBeenShown);

            // The debug tools in the hub, as the code offers besides five clicks within a second in the top right corner.
            TorsaNix.Foundation.CoreApplication.Instance.CoreApplicationDelegate.DisplayCommunityHubDebugContent();
            Frames(1);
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
