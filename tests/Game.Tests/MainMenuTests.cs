using System;
using System.IO;
using System.Reflection;
using LorvaTor.EltaVio;
using LorvaTor.ScreenModule;
using LorvaTor.StateMachine;
using TMPro;
using UnityEngine;
using Xunit;
using static Game.Tests.TestHost;

namespace Game.Tests
{
    /// <summary>The main menu's Online and Profile, whose handler the connection state machine picks.</summary>
    public class MainMenuTests
    {
        [Fact]
        public void WithNoNetworkOnlineAndProfileShowTheNoConnectionPopupWhoseOkReturnsToTheMenu()
        {
            NewDataFolder();
            Boot();
            Click(Screen(EScreen.GenericPopup), "Buttons/No"); // the first start's tutorial question
            Assert.True(Frames(() => Screen(EScreen.GenericPopup) == null));
            foreach (string button in new[] { "Buttons/Online", "Buttons/Profile" })
            {
                // The sign-in state a machine with no network has (this one may have one), taken by the state machine's next update
                typeof(AsmodeeManager).GetField("m_State", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(AsmodeeManager.Instance, AsmodeeManager.AuthenticationState.NoNetwork);
                AssetLoader.Load<SimpleStateMachine>("StateMachines/ConnectionStateMachine").Update();
                Click(Screen(EScreen.MainMenuScreen), button);
                Assert.True(Frames(() => Screen(EScreen.GenericPopup) != null));
                Assert.Equal("No connection", Screen(EScreen.GenericPopup).transform.Find("Title").GetComponent<TMP_Text>().text);
                Click(Screen(EScreen.GenericPopup), "Buttons/Ok");
                Assert.True(Frames(() => Screen(EScreen.GenericPopup) == null && Screen(EScreen.MainMenuScreen) != null));
            }
        }
    }
}
