using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using com.zenmerix.async;
using com.zenmerix.mm;
using Google.Protobuf;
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

        [Fact]
        public void AnInvitationNamesItsBoardAndItsDeclineReachesTheInviter()
        {
            int restPort = OnlineTests.FreePort(), gamePort = OnlineTests.FreePort();
            Action stop = StandInServer.Program.Start(restPort, gamePort);
            try
            {
                string token;
                using (var http = new HttpClient())
                    token = Newtonsoft.Json.Linq.JObject.Parse(http.PostAsync("http://127.0.0.1:" + restPort + "/main/v2/oauth/token", new FormUrlEncodedContent(new Dictionary<string, string>
                        { { "grant_type", "password" }, { "username", "host" }, { "password", "secret" } })).Result.Content.ReadAsStringAsync().Result)["access_token"].ToString();
                OnlineTests.SignIn(restPort, gamePort);
                OnlineTests.Click(OnlineTests.Screen(EScreen.GenericPopup), "Buttons/No"); // the first start's tutorial question, a popup under which no invitation shows

                // The inviter is another player's client, speaking the protocol itself: it invites the tester (id 2) to a game on the first board
                using (var tcp = new TcpClient("127.0.0.1", gamePort))
                using (var inviter = new SslStream(tcp.GetStream(), false, (s, c, ch, e) => true))
                {
                    inviter.AuthenticateAsClient("127.0.0.1");
                    Send(inviter, new Message { AsyncAuthRequest = new AsyncAuthRequest { PartnerToken = new PartnerToken { Token = token } } });
                    var info = new TM_GameInfo.TM_GameInfoData { ExtensionActionCards = new List<int>(), ExtensionCorporationCards = new List<int>() };
                    var data = new GameConfigurationData { GameInfoData = info.ObjectToByteArray(), GameSaveVersion = SaveGameManager.Instance.GameSaveVersioning.CurrentSaveVersion };
                    var engage = new EngageGameWithFriendsRequest { Configuration = new GameConfiguration { MaxPlayers = 2, Data = ByteString.CopyFrom(data.ObjectToByteArray()) } };
                    engage.Friends.Add(new[] { 1, 2 });
                    Send(inviter, new Message { EngageGameWithFriendsRequest = engage });
                    Task<Message> answered = Task.Run(() =>
                    {
                        var header = new byte[4];
                        while (true)
                        {
                            inviter.ReadExactly(header);
                            var payload = new byte[header[0] << 24 | header[1] << 16 | header[2] << 8 | header[3]];
                            inviter.ReadExactly(payload);
                            Message message = Message.Parser.ParseFrom(payload);
                            if (message.RequestCase == Message.RequestOneofCase.InvitationAnsweredRequest) return message;
                        }
                    });

                    Assert.True(OnlineTests.Frames(() => OnlineTests.Screen(EScreen.InvitePopupScreen) != null));
                    BaseScreen popup = OnlineTests.Screen(EScreen.InvitePopupScreen);
                    Assert.Equal("Map: Tharsis", popup.transform.Find("Details/Map").GetComponent<TMP_Text>().text);
                    OnlineTests.Click(popup, "Decline");
                    Assert.True(OnlineTests.Frames(() => answered.IsCompleted));
                    Assert.False(answered.Result.InvitationAnsweredRequest.Accept);
                    Assert.Equal("tester", answered.Result.InvitationAnsweredRequest.Invitee.Name);
                }
            }
            finally { OnlineTests.Leave(stop); }
        }

        private static void Send(SslStream aStream, Message aMessage)
        {
            byte[] payload = aMessage.ToByteArray();
            aStream.Write(new[] { (byte)(payload.Length >> 24), (byte)(payload.Length >> 16), (byte)(payload.Length >> 8), (byte)payload.Length });
            aStream.Write(payload);
        }
    }
}
