using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.ScreenModule;
using TMPro;
using TorsaNix.Foundation;
using TorsaNix.Network;
using TorsaNix.UserInterface.SSO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>The lobby chat and the buddy list against the server stand-in, through the chat screen a player opens.</summary>
    public class SocialTests
    {
        [Fact]
        public void SendsALobbyChatLineAndAddsABuddyFromTheChatScreen()
        {
            int restPort = OnlineTests.FreePort(), gamePort = OnlineTests.FreePort();
            Action stop = StandInServer.Program.Start(restPort, gamePort);
            try
            {
                // A second account, signed up through the REST API as its own start would
                using (var http = new HttpClient())
                    http.PostAsync("http://127.0.0.1:" + restPort + "/main/v2/oauth/token", new FormUrlEncodedContent(new Dictionary<string, string>
                        { { "grant_type", "password" }, { "username", "buddy" }, { "password", "secret" } })).Result.EnsureSuccessStatusCode();
                OnlineTests.SignIn(restPort, gamePort);

                OnlineTests.Click(OnlineTests.Screen(EScreen.OnlineScreen), "Buttons/Chat");
                BaseScreen chat = OnlineTests.Screen(EScreen.ChatScreen);
                Assert.NotNull(chat);
                chat.transform.Find("Chat/ChatController(Clone)/Message").GetComponent<TMP_InputField>().text = "hello";
                Assert.True(OnlineTests.Frames(() => chat.transform.Find("Chat/ChatController(Clone)/Send").GetComponent<Button>().interactable));
                OnlineTests.Click(chat, "Chat/ChatController(Clone)/Send");
                // The server sends the line back to the lobby, the sender included
                Assert.True(OnlineTests.Frames(() => Object.FindObjectsOfType<ChatNode>().Any(n => n.transform.Find("MainUserChatMessage/Text").GetComponent<TMP_Text>().text == "hello")));

                // The buddy, added through the game's connection, is listed under the chat's Buddies tab
                AsmodeeManager.Instance.ServerConnectionHandler.AddFriend(1); // the buddy signed up first: id 1
                OnlineTests.Click(chat, "Tabs/Friends");
                Assert.True(OnlineTests.Frames(() => Object.FindObjectsOfType<ChatUser>().Any(u => u.gameObject.activeInHierarchy && u.playerName.text == "buddy")));
            }
            finally { OnlineTests.Leave(stop); }
        }
    }
}
