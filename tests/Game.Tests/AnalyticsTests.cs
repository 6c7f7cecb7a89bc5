using System;
using System.IO;
using System.Linq;
using TorsaNix.UserInterface;
using UnityEngine;
using Xunit;
using static Game.Tests.TestHost;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>Analytics: with the Development configuration the community hub's analytics tab shows the events.</summary>
    public class AnalyticsTests
    {
        [Fact]
        public void AScreenThePlayerOpensIsAnEventInTheHubsAnalyticsLog()
        {
            NewDataFolder();
            Boot(() => AssetLoader.Load<RuntimeConfig>("RuntimeConfig").configurationType = RuntimeConfig.ConfigurationType.Development);

            // The debug tools in the hub: five taps within a second in the top right corner.
            Tap(new Vector3(1800, 1000, 0), 5);
            Click("Content/AnalyticsLogContent(Clone)/Log/Clear");
            Click("Buttons/Quit");   // the main menu asks to confirm in the generic popup

            AnalyticsLogTableViewCell cell = Object.FindObjectsOfType<AnalyticsLogTableViewCell>().Single(c => c.gameObject.activeInHierarchy);
            Assert.Equal("1 events", Object.FindObjectOfType<AnalyticsLogContentController>().transform.Find("Log/Message").GetComponent<TMPro.TMP_Text>().text);
            Assert.Equal("<b>SCREEN_DISPLAY</b> [ name = GenericPopup ]", cell.GetComponentInChildren<TMPro.TMP_Text>().text);
        }

        [Fact]
        public void AReportMadeInAGameTheServiceCannotTakeIsDroppedAndTheNextReachesItWithTheSave()
        {
            int port = FreePort();
            Environment.SetEnvironmentVariable("TM_USER_REPORTING_URL", "http://127.0.0.1:" + port);
            NewDataFolder();
            Boot();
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
            Frames(() => TM.TMUserReporting.CanCreateANewReport(), 500);
        }
    }
}
