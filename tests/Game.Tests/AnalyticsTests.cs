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
            Boot(RuntimeConfig.ConfigurationType.Development);

            // The debug tools in the hub, as the code offers besides five clicks within a second in the top right corner.
            TorsaNix.Foundation.CoreApplication.Instance.CoreApplicationDelegate.DisplayCommunityHubDebugContent();
            Frames(1);
            Click("Content/AnalyticsLogContent(Clone)/Log/Clear");
            Click("Buttons/Quit");   // the main menu asks to confirm in the generic popup

            AnalyticsLogTableViewCell cell = Object.FindObjectsOfType<AnalyticsLogTableViewCell>().Single(c => c.gameObject.activeInHierarchy);
            Assert.Equal("1 events", Object.FindObjectOfType<AnalyticsLogContentController>().transform.Find("Log/Message").GetComponent<TMPro.TMP_Text>().text);
            Assert.Equal("<b>SCREEN_DISPLAY</b> [ name = GenericPopup ]", cell.GetComponentInChildren<TMPro.TMP_Text>().text);
        }

        [Fact]
        public void AReportMadeInAGameTheServiceCannotTakeIsDroppedAndTheNextReachesItWithTheSave()
        {
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Environment.SetEnvironmentVariable("TM_USER_REPORTING_URL", "http://127.0.0.1:" + port);
            Boot(RuntimeConfig.ConfigurationType.Production);
            Click("Buttons/Solo");
            Click("Play");
            Frames(600, () => GameManager.Instance.Game?.GameInfo?.LocalGameSave != null);

            // No service listens yet: the send fails and the report is dropped
            TM.TMUserReporting.CreateUserReport("E41", "Lost", "at A()");
            Submitted();
            var service = new StandInServer.UserReportingService(port);
            service.Start();
            TM.TMUserReporting.CreateUserReport("E42", "The board froze", "at TM_Game.Update()");
            Submitted();
            service.Stop();

            Newtonsoft.Json.Linq.JObject report = service.Reports.Single();
            Assert.Contains(report["Fields"], f => (string)f["Name"] == "Message" && (string)f["Value"] == "The board froze");
            var stackTrace = report["Attachments"].Single(a => (string)a["FileName"] == "Stacktrace.txt");
            Assert.Equal("at TM_Game.Update()", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String((string)stackTrace["Data"])));
            LocalGameSave save = GameManager.Instance.Game.GameInfo.LocalGameSave;
            var saved = report["Attachments"].Single(a => (string)a["Name"] == SaveGameManager.Instance.GetCurrentLocalSaveName(save));
            Assert.Equal(save.GameID, (long)Newtonsoft.Json.Linq.JObject.Parse(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String((string)saved["Data"])))["GameID"]);
        }

        /// <summary>Runs frames in real time until the report is made and sent (or its sending failed).</summary>
        private static void Submitted()
        {
            for (int i = 0; i < 500 && !TM.TMUserReporting.CanCreateANewReport(); i++) { Frames(1); System.Threading.Thread.Sleep(10); }
        }

        /// <summary>Boots to the main menu as a fresh start of the game would, with that runtime configuration.</summary>
        private static void Boot(RuntimeConfig.ConfigurationType aConfiguration)
        {
            Environment.SetEnvironmentVariable("TM_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            StartTests.Reset();
            AssetLoader.Use(Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../src/Assets")));
            AssetLoader.Load<RuntimeConfig>("RuntimeConfig").configurationType = aConfiguration;
            EngineLoop.BuildScene = name => Object.Instantiate(AssetLoader.Load<GameObject>("Scenes/" + name));
            MainMenuScreen.HasBeenShown = false;
            typeof(BackgroundScreen).GetField("m_IsAppBooting", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);   // the intro, once a process
            Object.Instantiate(AssetLoader.Load<GameObject>("Boot"));
            Frames(600, () => MainMenuScreen.HasBeenShown);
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
