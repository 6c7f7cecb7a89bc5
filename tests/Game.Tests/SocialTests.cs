using System;
using System.Collections.Generic;
using System.Linq;
using com.zenmerix.async;
using com.zenmerix.mm;
using Google.Protobuf;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestHost;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>The lobby chat and the buddy list against the server stand-in, through the chat screen a player opens.</summary>
    public class SocialTests
    {
        [Fact]
        public void SendsALobbyChatLineAndAddsABuddyFromTheChatScreen()
        {
            int restPort = FreePort(), gamePort = FreePort();
            Action stop = StandInServer.Program.Start(restPort, gamePort);
            try
            {
                // A second player in the lobby, signed up first (id 1), a plain client of the protocol
                using (var buddy = new PlainClient(restPort, gamePort, "buddy"))
                {
                    buddy.Send(new Message { EnterLobbyRequest = new EnterLobbyRequest() });
                    OnlineTests.SignIn(restPort, gamePort);

                    Click(Screen(EScreen.OnlineScreen), "Buttons/Chat");
                    BaseScreen chat = Screen(EScreen.ChatScreen);
                    Assert.NotNull(chat);
                    chat.transform.Find("Chat/ChatController(Clone)/Message").GetComponent<TMP_InputField>().text = "hello";
                    Assert.True(Frames(() => chat.transform.Find("Chat/ChatController(Clone)/Send").GetComponent<Button>().interactable));
                    Click(chat, "Chat/ChatController(Clone)/Send");
                    // The server sends the line back to the lobby, the sender included
                    Assert.True(Frames(() => Object.FindObjectsOfType<ChatNode>().Any(n => n.transform.Find("MainUserChatMessage/Text").GetComponent<TMP_Text>().text == "hello")));

                    // The buddy's row in the chat's players, their profile's AddFriend, then the chat's Friends tab lists them
                    Func<ChatUser> row = () => Object.FindObjectsOfType<ChatUser>().FirstOrDefault(u => u.gameObject.activeInHierarchy && u.playerName.text == "buddy");
                    Assert.True(Frames(() => row() != null));
                    Click(row(), "Avatar");
                    Assert.True(Frames(() => chat.transform.Find("Profile/AddFriend").gameObject.activeInHierarchy));
                    Click(chat, "Profile/AddFriend");
                    Click(chat, "Tabs/Friends");
                    Assert.True(Frames(() => AsmodeeManager.Instance.ServerConnectionHandler.FriendList.Count == 1 && row() != null));
                }
            }
            finally { OnlineTests.Leave(stop); }
        }

        [Fact]
        public void AnInvitationNamesItsBoardAndItsDeclineReachesTheInviter()
        {
            int restPort = FreePort(), gamePort = FreePort();
            Action stop = StandInServer.Program.Start(restPort, gamePort);
            try
            {
                // The inviter is another player's client, signed up first (id 1), speaking the protocol itself
                using (var inviter = new PlainClient(restPort, gamePort, "host"))
                {
                    OnlineTests.SignIn(restPort, gamePort);
                    Click(Screen(EScreen.GenericPopup), "Buttons/No"); // the first start's tutorial question, a popup under which no invitation shows

                    // It invites the tester (id 2) to a game on the first board
                    var info = new TM_GameInfo.TM_GameInfoData { ExtensionActionCards = new List<int>(), ExtensionCorporationCards = new List<int>() };
                    var data = new GameConfigurationData { GameInfoData = info.ObjectToByteArray(), GameSaveVersion = SaveGameManager.Instance.GameSaveVersioning.CurrentSaveVersion };
                    var engage = new EngageGameWithFriendsRequest { Configuration = new GameConfiguration { MaxPlayers = 2, Data = ByteString.CopyFrom(data.ObjectToByteArray()) } };
                    engage.Friends.Add(new[] { 1, 2 });
                    inviter.Send(new Message { EngageGameWithFriendsRequest = engage });

                    Assert.True(Frames(() => Screen(EScreen.InvitePopupScreen) != null));
                    BaseScreen popup = Screen(EScreen.InvitePopupScreen);
                    Assert.Equal("Map: Tharsis", popup.transform.Find("Details/Map").GetComponent<TMP_Text>().text);
                    Click(popup, "Decline");
                    Message answered = null;
                    Assert.True(Frames(() => (answered = inviter.Take(Message.RequestOneofCase.InvitationAnsweredRequest)) != null));
                    Assert.False(answered.InvitationAnsweredRequest.Accept);
                    Assert.Equal("tester", answered.InvitationAnsweredRequest.Invitee.Name);
                }
            }
            finally { OnlineTests.Leave(stop); }
        }
    }
}
