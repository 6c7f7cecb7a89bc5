using System;
using System.IO;
using System.Linq;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>The game flow: a mode's state machine asset runs a game through its phases.</summary>
    public class StateMachineTests
    {
        [Fact]
        public void ASoloGameRunsThroughOneWholeGeneration()
        {
            Environment.SetEnvironmentVariable("TM_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            SavesTests.Boot();
            Click("No");
            Click("Solo");
            Click("Play");

            // Setup, actions (the player passes), production, player order and research, then the next
            // generation's actions, all through the Solo machine.
            Play(EStateMachine.Production);
            Play(EStateMachine.Action);
            Assert.Equal(EStateMachine.Solo, GameManager.Instance.Game.GameInfo.CurrentStateMachineID);
            Assert.Equal(EStateMachine.Action, GameManager.Instance.Game.GameFlow.CurrentPhase);
            Assert.Equal(2, GameManager.Instance.Game.GameData.GenerationLevel);
        }

        [Fact]
        public void TheBeginnerCorporationsTenSetupCardsAreFree()
        {
            Environment.SetEnvironmentVariable("TM_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            SavesTests.Boot();
            Click("No");
            Click("Solo");
            Click("Play");
            Play(EStateMachine.Action);   // the first corporation offered, Beginner, and its 10 cards
            TM_PlayerBoardData board = GameManager.Instance.Game.GameData.GetPlayerBoardData(1);
            Assert.Equal(10, board.HandCards.Count);
            Assert.Equal(42, board.ResourceBank.MegaCredits.Quantity);   // our Beginner's 42 M€, none paid
        }

        /// <summary>Plays the player's part until that phase: keeps the offered corporation and cards, answers popups, passes.</summary>
        internal static void Play(EStateMachine aPhase)
        {
            for (int i = 0; i < 3000 && !(GameManager.Instance.Game != null && GameManager.Instance.Game.InitializationComplete && GameManager.Instance.Game.GameFlow.CurrentPhase == aPhase); i++)
            {
                EngineLoop.Tick(0.1f);
                if (i % 5 != 0) continue;
                if (Shown(EScreen.GenericPopup)) { if (!Click("OK")) Click("Yes"); }
                else if (Shown(EScreen.CorporationSelectionPopup)) Click("Confirm");
                else if (Shown(EScreen.CardSelectionScreen)) Click("DoneButton");
                else if (Shown(EScreen.HUDScreen) && GameManager.Instance.Game.GameFlow.CurrentPhase == EStateMachine.Action) Click("EndTurnPanel");
            }
        }

        private static bool Shown(EScreen aScreen)
        {
            return ScreenManager.IsInstantiated && ScreenManager.Instance.GetActiveScreens().Any(s => s != null && s.gameObject.activeInHierarchy && s.ScreenEnumValue == aScreen);
        }

        internal static bool Click(string aName)
        {
            Button button = ScreenManager.Instance.GetActiveScreens().Where(s => s != null && s.gameObject.activeInHierarchy).SelectMany(s => s.GetComponentsInChildren<Button>())
                .FirstOrDefault(b => b.interactable && (b.name == aName || b.GetComponentInChildren<TMP_Text>()?.text == aName));
            if (button == null) return false;
            var click = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
            foreach (IPointerClickHandler handler in button.GetComponents<IPointerClickHandler>()) handler.OnPointerClick(click);
            for (int i = 0; i < 30; i++) EngineLoop.Tick(1f / 60f);
            return true;
        }
    }
}
