/*
 * Checks achievements end to end on a booted game. A tutorial step event, a counter and an AI's
 * score are fed in, and the results are read from the manager, from Configuration.json in the data
 * folder, from the popup and the achievement screen, and after a second boot. The private Boot
 * points TM_PERSISTENT_DATA_PATH at a fresh temporary folder, or at a given one, before
 * TestHost.Boot. Each test therefore saves apart from the others, and the first test can boot
 * again on its own folder to see its progress reloaded.
 */
using System;
using System.IO;
using System.Linq;
using LorvaTor;
using LorvaTor.AchievementModule;
using LorvaTor.Events;
using LorvaTor.ScreenModule;
using LorvaTor.TutorialModule;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using static Game.Tests.TestHost;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>Achievements: rules raised by the game reach the saved configuration and the achievement screen.</summary>
    public class AchievementTests
    {
        [Fact]
        public void TheStepEventOfACompletedTutorialUnlocksItsAchievementsWhichThePopupTheScreenAndTheNextStartShow()
        {
            string folder = Boot();
            // The boot's tutorial manager: its first tutorial's step changes reach the achievements through the game event.
            TM_TutorialManager manager = TM_TutorialManager.Instance;
            // The first tutorial is selected so that CurrentTutorial and TutorialBehaviour below
            // refer to it.
            manager.SelectTutorial(0);
            GameEvent stepEvent = AssetLoader.Load<GameEvent>("Events/TutorialStepChangeEvent");
            var change = ScriptableObject.CreateInstance<TutorialStepChangeEventArgs>();
            // Raised while the tutorial is not yet completed, the event must unlock nothing. The
            // same args object is raised again below.
            stepEvent.Raise(manager.TutorialBehaviour, change);
            Assert.False(AchievementManager.Instance.IsAchievementActivated(EAchievementList.TutorialGameStructure));

            manager.CurrentTutorial.IsCompleted = true;   // as its behaviour marks it past the last step
            // The same event, raised now that IsCompleted is set, is what unlocks the
            // achievements.
            stepEvent.Raise(manager.TutorialBehaviour, change);
            // AchievementProgression in the saved file is an array indexed by the achievement's
            // enum value, hence the int casts below. The file is read straight after the raise, so
            // the save must already be written by then.
            JArray saved = (JArray)JObject.Parse(File.ReadAllText(Path.Combine(folder, "BaseConfiguration", "Configuration.json")))["AchievementProgression"];
            Assert.True((bool)saved[(int)EAchievementList.TutorialGameStructure]["AchievementActivated"]);
            Assert.True((bool)saved[(int)EAchievementList.FirstJourney]["AchievementActivated"]);
            Assert.False((bool)saved[(int)EAchievementList.TeamEffort]["AchievementActivated"]);
            // Ten frames let the popup come up before its title is read.
            Frames(10);
            Assert.Equal("First Steps", Text(Screen(EScreen.AchievementPopup), "Title"));

            MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.AchievementScreen);
            Frames(2);
            BaseScreen screen = Screen(EScreen.AchievementScreen);
            AchievementPanel[] panels = screen.GetComponentsInChildren<AchievementPanel>();
            // One panel per achievement. The first shows its completed mark and the second does
            // not.
            Assert.Equal(30, panels.Length);
            Assert.True(panels[0].transform.Find("ImgCompleted").gameObject.activeSelf);
            Assert.False(panels[1].transform.Find("ImgCompleted").gameObject.activeSelf);
            // Invoking the second panel's onClick fills the details area. Progress and Total are
            // concatenated, so together they must read 0 / 3.
            panels[1].GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.Equal("Online Winner", Text(screen, "Details/Title"));
            Assert.Equal("0 / 3", Text(screen, "Details/Progress") + Text(screen, "Details/Total"));

            // Booting again on the same folder reloads the saved configuration, so FirstJourney
            // must still be activated.
            Boot(folder);
            Assert.True(AchievementManager.Instance.IsAchievementActivated(EAchievementList.FirstJourney));
        }

        [Fact]
        public void ACounterUnlocksAtItsValueAndThenStops()
        {
            Boot();
            // Terraformer counts to 3 here. Two steps of 1 give progress 2 and no unlock; the
            // third step reaches 3 and unlocks; the fourth leaves progress at 3 rather than 4.
            AchievementManager.Instance.UpdateAchievement(EAchievementList.Terraformer, 1);
            AchievementManager.Instance.UpdateAchievement(EAchievementList.Terraformer, 1);
            Assert.False(AchievementManager.Instance.IsAchievementActivated(EAchievementList.Terraformer));
            Assert.Equal(2, AchievementManager.Instance.GetProgressAchievement(EAchievementList.Terraformer));
            AchievementManager.Instance.UpdateAchievement(EAchievementList.Terraformer, 1);
            AchievementManager.Instance.UpdateAchievement(EAchievementList.Terraformer, 1);
            Assert.True(AchievementManager.Instance.IsAchievementActivated(EAchievementList.Terraformer));
            Assert.Equal(3, AchievementManager.Instance.GetProgressAchievement(EAchievementList.Terraformer));
        }

        [Fact]
        public void AnAIsHundredPointsDoNotUnlockTheMasterAchievement()
        {
            TM_PlayerBoardData board = ActionTests.StartSoloGame(true);
            TM_PlayerBoardData ai = GameManager.Instance.Game.GameData.PlayerBoardData.Values.First(b => b != board);
            // A hundred rating points go to the AI and every score is recomputed. Master must stay
            // locked because the points are not the human's.
            ai.IncreaseTerraformingRating(100);
            GameManager.Instance.Game.ScoreManager.CalculateAllPlayersScore();
            Assert.False(AchievementManager.Instance.IsAchievementActivated(EAchievementList.Master));
        }

        private static string Boot(string aFolder = null)
        {
            // With no folder a new random path under the temp directory is used. Passing a folder
            // reuses it, which is how a test reboots onto its saved data.
            aFolder = aFolder ?? Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // This is set before TestHost.Boot so that the booted game saves under this folder,
            // where the tests read Configuration.json.
            Environment.SetEnvironmentVariable("TM_PERSISTENT_DATA_PATH", aFolder);
            TestHost.Boot();
            return aFolder;
        }

        private static string Text(BaseScreen aScreen, string aPath)
        {
            // aPath is a slash-separated child path below the screen, such as Details/Title.
            return aScreen.transform.Find(aPath).GetComponent<TextMeshProUGUI>().text;
        }
    }
}
