/*
 * Drives the screen manager through show, hide, change and back navigation, using a real component
 * on fresh game objects. Each test builds a manager whose screen list holds inactive prefabs and
 * makes navigation calls. Where destruction is deferred, it ticks the engine loop before checking
 * screens, their init data and the history stack.
 */
using System.Collections.Generic;
using System.IO;
using LorvaTor;
using LorvaTor.ScreenModule;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LorvaTorTests
    {
        /// <summary>
        /// Resetting the engine loop drops objects and singletons left by an earlier test, so the
        /// singleton instance is the manager built here.
        /// </summary>
        public LorvaTorTests() { EngineLoop.Reset(); }

        /// <summary>
        /// Each screen gets a bare prefab carrying only a BaseScreen on the main layer. The prefab
        /// is deactivated so it stays an inert template.
        /// </summary>
        private static ScreenManager CreateScreenManager(params EScreen[] aScreens)
        {
            var manager = new GameObject("ScreenManager").AddComponent<ScreenManager>();
            foreach (EScreen screen in aScreens)
            {
                var prefab = new GameObject(screen.ToString());
                prefab.SetActive(false);
                manager.ScreenList.Add(new ScreenElement { ScreenType = screen, ScreenPrefab = prefab.AddComponent<BaseScreen>(), Layer = EScreenLayer.Main });
            }
            return manager;
        }

        [Fact]
        public void BackFromAScreenReopensTheHiddenOneWithItsData()
        {
            ScreenManager manager = CreateScreenManager(EScreen.MainMenuScreen, EScreen.OptionScreen);
            Assert.Same(manager, MonoSingleton<ScreenManager>.Instance);

            BaseScreen menu = manager.ShowScreen(EScreen.MainMenuScreen, "", "menu data");
            // Changing screens hides the menu and pushes it on the history stack, so it is no
            // longer shown but is the last stacked one.
            manager.ChangeScreen(EScreen.OptionScreen, EScreen.MainMenuScreen, EScreenTransition.None);
            Assert.False(manager.IsScreenShown(EScreen.MainMenuScreen));
            Assert.True(manager.IsLastShowedScreenFromStack(EScreen.MainMenuScreen));

            manager.GetScreen(EScreen.OptionScreen).OnBackButtonClick();
            EngineLoop.Tick(0.02f);

            Assert.True(menu == null);                                  // hidden screens are destroyed
            BaseScreen reopened = manager.GetScreen(EScreen.MainMenuScreen);
            Assert.Equal("menu data", reopened.InitInfoObj);
            Assert.Equal(new List<BaseScreen> { reopened }, manager.GetActiveScreens());
            Assert.Null(manager.GetScreen(EScreen.OptionScreen));
            // Going back emptied the history, so the last stacked screen is reported as the Count
            // value.
            Assert.Equal(EScreen.Count, manager.GetLastShowedScreenFromStack());
        }

        [Fact]
        public void ScreensGetTheirDataAndTheHistoryRewindsThroughAScreen()
        {
            ScreenManager manager = CreateScreenManager(EScreen.TutorialSelectionScreen, EScreen.TutorialScreen, EScreen.HeatPayment);
            var shown = new List<EScreen>();
            manager.OnScreenShown += (aScreen, aNavAction) => shown.Add(aScreen);

            // Arguments after the second are handed to the screen as one object array, in order
            // and with null kept.
            object[] data = (object[])manager.ShowScreen(EScreen.HeatPayment, "", 3, "event", null).InitInfoObj;
            Assert.Equal(new object[] { 3, "event", null }, data);

            manager.ShowScreen(EScreen.TutorialSelectionScreen);
            manager.HideScreen(EScreen.TutorialSelectionScreen, true);
            manager.ShowScreen(EScreen.TutorialScreen);
            manager.HideScreen(EScreen.TutorialScreen, true);
            Assert.True(manager.HasScreenInHistory(EScreen.TutorialSelectionScreen));

            // Rewinding removes the screen from the history, after which showing the last screen
            // finds nothing to open.
            manager.RewindHistoryTo(EScreen.TutorialSelectionScreen);
            Assert.False(manager.HasScreenInHistory(EScreen.TutorialSelectionScreen));
            Assert.Null(manager.ShowLastScreen());

            manager.HideAllScreens();
            Assert.Empty(manager.GetActiveScreens());
            Assert.Equal(new[] { EScreen.HeatPayment, EScreen.TutorialSelectionScreen, EScreen.TutorialScreen }, shown);
        }
    }
}
