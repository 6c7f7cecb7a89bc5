/*
 * Drives the store flow through its screens. It opens Shop, checks its two tabs and the extension
 * text, clicks Buy while listening to the threaded log for the purchase error, and confirms that
 * Buy stays clickable. It then uses the Sanitized helper to check that locked extensions fall
 * back, that the creation screen's Prelude controls are disabled, and that its Shop link opens the
 * store on Prelude. Finally it posts a purchase notification for Prelude and checks that it
 * unlocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using LorvaTor.ScreenModule;
using TMPro;
using TorsaNix.Foundation;
using TorsaNix.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestHost;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>The Shop offers the extensions, the billing refuses Buy, and only ownership opens their content.</summary>
    public class StoreTests
    {
        [Fact]
        public void ShopRefusesBuyingAndOnlyAnOwnedExtensionOpensItsContent()
        {
            NewDataFolder();
            Boot();

            Click("Shop");
            StoreScreen shop = Object.FindObjectOfType<StoreScreen>();
            Assert.Equal(2, shop.GetComponentsInChildren<StoreTab>().Length);
            Assert.Equal("Hellas & Elysium: two more boards to play on, each with its own milestones and awards.",
                shop.transform.Find("Extension/Description").GetComponent<TextMeshProUGUI>().text);
            string refusal = null;
            // Keeps the latest error containing "Purchase failed" and leaves refusal as it was for
            // any other log, so later messages cannot clear a captured refusal.
            Application.LogCallback log = (aMessage, aStack, aType) => refusal = aType == LogType.Error && aMessage.Contains("Purchase failed") ? aMessage : refusal;
            Application.logMessageReceivedThreaded += log;
            Click("Buy");
            Frames(90);
            // Unsubscribed after the 90 frames so that logs from later steps do not reach this
            // callback.
            Application.logMessageReceivedThreaded -= log;
            Assert.Contains("Purchasing was not initialized correctly", refusal);
            Assert.True(shop.transform.Find("Extension/Buy").GetComponent<Button>().interactable);

            // Locked: a game's parameters fall back as the creation screens sanitize them.
            OnlineGameParameters parameters = ApplicationManager.Instance.Configuration.OnlineGameParameters;
            // Sanitized asks for prelude on (1) and the Hellas board; with nothing owned both fall
            // back, giving {0, Tharsis}.
            Assert.Equal(new[] { 0, (int)EBoardType.Tharsis }, Sanitized(parameters));

            // Locked on the creation screen: its controls refuse input and its Shop button opens the store on it.
            Click("Back");
            Click("Solo");
            Transform prelude = Object.FindObjectOfType<GameSettingsPanel>().transform.Find("Prelude");
            Assert.False(prelude.Find("Next").GetComponent<Button>().IsInteractable());
            Click(prelude, "Locked/Shop");
            Assert.StartsWith("Prelude:", Object.FindObjectOfType<StoreScreen>().transform.Find("Extension/Description").GetComponent<TextMeshProUGUI>().text);

            // The test's own grant, announced as the store manager announces an owned product.
            Click("Back");
            CoreApplication.Instance.NotificationCenter.PostNotification(new StoreManagerProcessPurchaseNotification("Prelude"));
            Assert.True(TMStoreManagerHelper.GetExtension(StoreManager.Instance, EGameExtension.Prelude).IsUnlocked());
            // The same request now gives {1, Tharsis}: the granted Prelude stays on, while the
            // board still falls back.
            Assert.Equal(new[] { 1, (int)EBoardType.Tharsis }, Sanitized(parameters));
        }

        /// <summary>
        /// Mutates the configuration's own parameters object, resetting both fields before each
        /// sanitize, so the result depends only on current ownership.
        /// </summary>
        private static int[] Sanitized(OnlineGameParameters aParameters)
        {
            aParameters.UsePreludePhase = 1;
            aParameters.BoardType = EBoardType.Hellas;
            aParameters.SanitizeParametersForExtensions();
            return new[] { aParameters.UsePreludePhase, (int)aParameters.BoardType };
        }
    }
}
