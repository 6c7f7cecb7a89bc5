using System;
using System.IO;
using System.Linq;
using LorvaTor;
using LorvaTor.ScreenModule;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>A player's actions from the HUD of a solo game started as the start starts it.</summary>
    public class ActionTests
    {
        [Fact]
        public void StandardProjects()
        {
            TM_PlayerBoardData board = StartSoloGame();
            int credits = board.ResourceBank.MegaCredits.Quantity;
            Click("Standard projects");
            Click("PowerPlant/UseButton");
            Click("Yes");
            Until(Ready);
            Assert.Equal(credits - 11, board.ResourceBank.MegaCredits.Quantity);
            Assert.Equal(2, board.ResourceBank.Energy.ProductionQuantity);

            int cards = board.HandCards.Count;
            Click("Standard projects");
            Click("SellPatents/UseButton");
            Click("m_BtnSelect");
            Click("SellButton");
            Until(Ready);
            Assert.Equal(cards - 1, board.HandCards.Count);
            Assert.Equal(credits - 10, board.ResourceBank.MegaCredits.Quantity);
        }

        /// <summary>Solo → Play → the first corporation → the starting cards → the action phase; the human's board.</summary>
        private static TM_PlayerBoardData StartSoloGame()
        {
            Environment.SetEnvironmentVariable("TM_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            EngineLoop.Reset();
            AssetLoader.Use(Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../src/Assets")));
            EngineLoop.BuildScene = name => { if (AssetLoader.Exists("Scenes/" + name)) Object.Instantiate(AssetLoader.Load<GameObject>("Scenes/" + name)); };
            Object.Instantiate(AssetLoader.Load<GameObject>("Boot"));
            Until(() => Shown(EScreen.MainMenuScreen) && Shown(EScreen.GenericPopup));
            Click("No");
            Click("Solo");
            Click("Play");
            Until(() => Shown(EScreen.CorporationSelectionPopup));
            Click("Confirm");
            Until(() => Shown(EScreen.CardSelectionScreen));
            Click("DoneButton");
            Until(() => Ready() && !Shown(EScreen.CardSelectionScreen));
            return GameManager.Instance.Game.GameData.GetPlayerBoardData(1);
        }

        /// <summary>The human may act: the HUD's action buttons take clicks again.</summary>
        private static bool Ready()
        {
            TM_Game game = GameManager.Instance.Game;
            var requested = game.GetRequestedPlayerToPlay();
            return game.HUD.TopActionButtons.GetComponentInChildren<Button>().interactable && !game.GetGameActionEventPlayer().IsPlaying
                && requested != null && (game.GameInfo.GetPlayerWithLocalId(requested.PlayerID)?.NbActionsLeft ?? 0) > 0;
        }

        private static void Tick(int aFrames)
        {
            for (int i = 0; i < aFrames; i++) EngineLoop.Tick(1f / 60f);
        }

        private static void Until(Func<bool> aDone)
        {
            for (int i = 0; i < 3000 && !aDone(); i++) EngineLoop.Tick(1f / 60f);
            Assert.True(aDone(), string.Join(",", MonoSingleton<ScreenManager>.Instance.GetActiveScreens().Select(s => s.ScreenEnumValue)));
        }

        private static bool Shown(EScreen aScreen)
        {
            return Object.FindObjectsOfType<BaseScreen>().Any(s => s.ScreenEnumValue == aScreen && s.gameObject.activeInHierarchy);
        }

        /// <summary>Clicks the shown control whose path under its screen ends so, or whose label is so; n-th match with aNth.</summary>
        private static void Click(string aName, int aNth = 1)
        {
            Selectable control = MonoSingleton<ScreenManager>.Instance.GetActiveScreens().Where(s => s != null && s.gameObject.activeInHierarchy)
                .SelectMany(s => s.GetComponentsInChildren<Selectable>())
                .Where(c => PathOf(c.transform).EndsWith(aName) || c.GetComponentInChildren<TMPro.TMP_Text>()?.text == aName).Skip(aNth - 1).FirstOrDefault();
            Assert.True(control != null, "no control " + aName + ": " + string.Join(", ", MonoSingleton<ScreenManager>.Instance.GetActiveScreens().Where(s => s != null && s.gameObject.activeInHierarchy).SelectMany(s => s.GetComponentsInChildren<Selectable>()).Select(c => PathOf(c.transform) + (c.interactable ? "" : "(x)"))));
            var click = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
            foreach (IPointerClickHandler handler in control.GetComponents<IPointerClickHandler>()) handler.OnPointerClick(click);
            Tick(30);
        }

        private static string PathOf(Transform aObject)
        {
            string path = aObject.name;
            for (Transform t = aObject.parent; t != null && t.GetComponent<BaseScreen>() == null; t = t.parent) path = t.name + "/" + path;
            return path;
        }
    }
}
