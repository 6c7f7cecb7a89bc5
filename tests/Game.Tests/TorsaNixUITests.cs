using System.Collections.Generic;
using System.Reflection;
using TMPro;
using com.zenmerix.async;
using com.zenmerix.mm;
using TorsaNix.Foundation;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Network.ScalableServer.Chat;
using TorsaNix.UserInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class TorsaNixUITests
    {
        public TorsaNixUITests() { EngineLoop.Reset(); }

        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        private static T Inactive<T>(string name, out GameObject go) where T : Component
        {
            go = new GameObject(name, typeof(RectTransform));
            go.SetActive(false);
            return go.AddComponent<T>();
        }

        [Fact]
        public void TabBarTellsOnlyThePlayersChoiceOfTab()
        {
            TabBar tabBar = Inactive<TabBar>("TabBar", out GameObject barGO);
            ToggleGroup group = barGO.AddComponent<ToggleGroup>();
            Set(tabBar, "_toggleGroup", group);
            Set(tabBar, "_tabsContainer", barGO.transform);
            barGO.SetActive(true);

            var items = new List<TabBarItem>();
            var toggles = new List<Toggle>();
            for (int tag = 0; tag < 2; tag++)
            {
                Tab tab = Inactive<Tab>("Tab" + tag, out GameObject tabGO);
                Toggle toggle = tabGO.AddComponent<Toggle>();
                Set(tab, "_toggle", toggle);
                tabGO.SetActive(true);
                tab.Setup(new CommunityHubSkin.TabIcons(), tabBar.toggleGroup, tabBar.IsHorizontal);
                items.Add(new TabBarItem(tag, tab, (RectTransform)tabGO.transform));
                toggles.Add(toggle);
            }
            var selected = new List<int>();
            tabBar.OnTabBarDidSelectItem += selected.Add;
            tabBar.TabBarItems = items;
            tabBar.UpdateTabs();

            tabBar.SelectedItemTag = 0;                   // set by the code: no event
            Assert.True(toggles[0].isOn);
            Assert.Empty(selected);

            toggles[1].OnPointerClick(new PointerEventData(null) { button = PointerEventData.InputButton.Left });
            Assert.Equal(new[] { 1 }, selected);          // chosen by the player: its tag
            Assert.Equal(1, tabBar.SelectedItemTag);
            Assert.False(toggles[0].isOn);
        }

        [Fact]
        public void ToggleButtonListenersReadTheStateTheClickGaveIt()
        {
            ToggleButton button = Inactive<ToggleButton>("Toggle", out GameObject go);
            go.SetActive(true);
            var seen = new List<bool>();
            button.onClick.AddListener(() => seen.Add(button.IsOn));

            var click = new PointerEventData(null) { button = PointerEventData.InputButton.Left };
            button.OnPointerClick(click);
            button.OnPointerClick(click);
            button.interactable = false;
            button.OnPointerClick(click);                 // not interactable: neither flips nor tells

            Assert.Equal(new[] { true, false }, seen);
            Assert.False(button.IsOn);
        }

        [Fact]
        public void ChatFieldSendsOnReturnOnlyNotWhenItLosesTheFocus()
        {
            TMP_InputField field = Inactive<TMP_InputField>("Field", out GameObject go);
            go.SetActive(true);
            var sent = new List<string>();
            field.onEndEdit.AddListener(sent.Add);
            ModifyInputFieldOnEndEditBehaviour.ModifyBehaviour(field);

            field.onEndEdit.Invoke("lost focus");
            Input.SetKey(KeyCode.Return, true);
            EngineLoop.Tick(0.02f);
            field.onEndEdit.Invoke("hello");
            Input.SetKey(KeyCode.Return, false);

            Assert.Equal(new[] { "hello" }, sent);
        }

        private class Whisper : Interpreter
        {
            public override string InterpretTyping(string message) { return message.Replace(":)", "\u263A"); }
        }

        [Fact]
        public void ChatKeepsItsGamesMessagesAsItsInterpretersMakeThem()
        {
            System.IO.Directory.CreateDirectory(Application.streamingAssetsPath);
            System.IO.File.WriteAllText(System.IO.Path.Combine(Application.streamingAssetsPath, "config.cfg"), "NONE");
            var core = new GameObject("Core").AddComponent<CoreApplication>();
            ChatWorkflow workflow = core.ScalableServerManager.ChatWorkflow;
            var chat = new Chat(workflow, 5);
            Whisper whisper = Inactive<Whisper>("Interpreters", out GameObject go);
            var cellPrefab = new GameObject("Cell");
            typeof(Interpreter).GetField("_tableViewCellPrefab", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(whisper, cellPrefab);
            chat.RegisterReceptionInterpreter(whisper);
            chat.RegisterTypingInterpreter(whisper);
            var posted = new List<Notification>();
            core.NotificationCenter.AddObserver(this, ChatEntryReceivedNotification.Identifier, posted.Add);

            var receive = typeof(ChatWorkflow).GetMethod("_ServerConnectionDidReceiveRequest", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (long gameId in new long[] { 0, 5 })
                receive.Invoke(workflow, new object[] { new Message { ClientChatRequest = new ClientChatRequest { GameId = gameId, Text = "hello " + gameId } }, 1L });

            ChatEntry entry = Assert.Single(chat.Entries);            // the lobby's message belongs to another chat
            Assert.Equal("hello 5", entry.TextInterpreted);
            Assert.Same(cellPrefab, entry.TableViewCellPrefab);
            Assert.Same(chat, Assert.Single(posted).Subject);
            Assert.Equal("hi \u263A", chat.InterpretMessage("hi :)"));
            chat.Dispose();
        }
    }
}
