using System;
using System.IO;
using Xunit;
using static Game.Tests.TestHost;

namespace Game.Tests
{
    /// <summary>The game flow: a mode's state machine asset runs a game through its phases.</summary>
    public class StateMachineTests
    {
        [Fact]
        public void ASoloGameRunsThroughOneWholeGenerationWithTheBeginnersSetupCardsFree()
        {
            NewDataFolder();
            Boot();
            Click("No");
            Click("Solo");
            Click("Play");

            // The first corporation offered, Beginner, receives its 10 setup cards free.
            Play(EStateMachine.Action);
            TM_PlayerBoardData board = GameManager.Instance.Game.GameData.GetPlayerBoardData(1);
            Assert.Equal(10, board.HandCards.Count);
            Assert.Equal(42, board.ResourceBank.MegaCredits.Quantity);   // our Beginner's 42 M€, none paid

            // Setup, actions (the player passes), production, player order and research, then the next
            // generation's actions, all through the Solo machine.
            Play(EStateMachine.Production);
            Play(EStateMachine.Action);
            Assert.Equal(EStateMachine.Solo, GameManager.Instance.Game.GameInfo.CurrentStateMachineID);
            Assert.Equal(EStateMachine.Action, GameManager.Instance.Game.GameFlow.CurrentPhase);
            Assert.Equal(2, GameManager.Instance.Game.GameData.GenerationLevel);
        }
    }
}
