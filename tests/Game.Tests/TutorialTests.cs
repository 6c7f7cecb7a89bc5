using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestHost;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>Tutorials: started from the selection screen, each step shows its text and waits for what it asks.</summary>
    public class TutorialTests
    {
        [Fact]
        public void TheFirstTutorialsStepsShowTheirTextsAndAdvanceOnTheActionEachAsks()
        {
            NewDataFolder();
            Boot();
            Click("No");                  // the first start's "tutorial first?" popup
            Click("Tutorial");
            Click("Game structure");
            Frames(300, () => Popup() != null && Popup().StartsWith("Welcome"));
            Assert.Equal("Welcome|Raise the temperature, the oxygen and the oceans of the planet. Each step raises your terraform rating (TR).", Popup());

            // A popup step goes on with its OK button.
            Click("OK");
            Assert.StartsWith("The game is played in generations", Popup());
            Click("OK");
            Frames(120);
            Assert.StartsWith("End your turn", Popup());

            // An action step waits for the action it asks: OK is not there, ending the turn moves on.
            Assert.Null(Control("OK"));
            Click("EndTurnPanel");      // the player tab's end turn button
            Click("Yes");
            Assert.StartsWith("The other player now plays", Popup());

            // Played to its end (research: Done, buy no card), the offer's Yes starts the next tutorial at its first step.
            Frames(9000, () => Control("Done") != null);
            Click("Done");
            Click("Yes");
            Frames(9000, () => Popup() != null && Popup().StartsWith("That is the whole round"));
            Click("OK");
            Click("Yes");
            Frames(600, () => Popup() != null && Popup().StartsWith("Standard projects"));
            Assert.Equal("Standard projects|Standard projects are always available: pay their cost in MegaCredits for their effect.", Popup());
        }

        private static string Popup()
        {
            TutorialScreen screen = Object.FindObjectOfType<TutorialScreen>();
            return screen == null ? null : string.Join("|", screen.GetComponentsInChildren<TextMeshProUGUI>().Where(t => t.gameObject.activeInHierarchy && t.text.Length > 0 && t.GetComponentInParent<Button>() == null).Select(t => t.text));
        }
    }
}
