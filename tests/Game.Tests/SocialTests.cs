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
            int restPort = FreePort(), gamePort = FreePort();
            Action stop = StandInServer.Program.Start(restPort, gamePort);
            try
            {
                // A second account, signed up through the REST API as its own start would
                using (var http = new HttpClient())
                    http.PostAsync("http://127.0.0.1:" + restPort + "/main/v2/oauth/token", new FormUrlEncodedContent(new Dictionary<string, string>
                        { { "grant_type", "password" }, { "username", "buddy" }, { "password", "secret" } })).Result.EnsureSuccessStatusCode();
                Environment.SetEnvironmentVariable("TM_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
                StartTests.Reset();
                MainMenuScreen.HasBeenShown = false;
                AssetLoader.Use(Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../src/Assets")));
                AssetLoader.Load<RuntimeConfig>("RuntimeConfig").configurationType = RuntimeConfig.ConfigurationType.Production;
                Object.Instantiate(AssetLoader.Load<GameObject>("Boot"));
                Assert.True(Frames(() => Screen(EScreen.MainMenuScreen) != null && MainMenuScreen.HasBeenShown));
                NetworkParameters parameters = CoreApplication.Instance.NetworkParameters;
                parameters.ScalableServerCredentials.HostPort = gamePort;
                var environments = (List<NetworkParameters.RestApiEnvironment>)typeof(NetworkParameters).GetField("_restApiEnvironments", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(parameters);
                environments[0].baseUrl = "http://127.0.0.1:" + restPort;
                Click(Screen(EScreen.MainMenuScreen), "Buttons/Online");
                Assert.True(Frames(() => Object.FindObjectOfType<SignInPopUp>() != null));
                SignInPopUp signIn = Object.FindObjectOfType<SignInPopUp>();
                signIn.transform.Find("Login").GetComponent<TMP_InputField>().text = "tester";
                signIn.transform.Find("Password").GetComponent<TMP_InputField>().text = "secret";
                Click(signIn, "SignIn");
                Assert.True(Frames(() => Screen(EScreen.OnlineScreen) != null, 1500));
                Assert.True(Frames(() => CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyState == TorsaNix.Network.ScalableServer.LobbyState.InLobby));

                Click(Screen(EScreen.OnlineScreen), "Buttons/Chat");
                BaseScreen chat = Screen(EScreen.ChatScreen);
                Assert.NotNull(chat);
                chat.transform.Find("Chat/ChatController(Clone)/Message").GetComponent<TMP_InputField>().text = "hello";
                Assert.True(Frames(() => chat.transform.Find("Chat/ChatController(Clone)/Send").GetComponent<Button>().interactable));
                Click(chat, "Chat/ChatController(Clone)/Send");
                // The server sends the line back to the lobby, the sender included
                Assert.True(Frames(() => Object.FindObjectsOfType<ChatNode>().Any(n => n.transform.Find("MainUserChatMessage/Text").GetComponent<TMP_Text>().text == "hello")));

                // The buddy, added through the game's connection, is listed under the chat's Buddies tab
                AsmodeeManager.Instance.ServerConnectionHandler.AddFriend(1); // the buddy signed up first: id 1
                Click(chat, "Tabs/Friends");
                Assert.True(Frames(() => Object.FindObjectsOfType<ChatUser>().Any(u => u.gameObject.activeInHierarchy && u.playerName.text == "buddy")));
            }
            finally
            {
                if (CoreApplication.HasInstance) CoreApplication.Instance.ScalableServerManager.ServerConnection.Disconnect(false);
                Frames(() => false, 5);
                stop();
                StartTests.Reset();
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static bool Frames(Func<bool> aDone, int aMax = 600)
        {
            for (int i = 0; i < aMax; i++)
            {
                if (aDone()) return true;
                EngineLoop.Tick(1f / 60f);
                Thread.Sleep(10);
            }
            return aDone();
        }

        private static BaseScreen Screen(EScreen aScreen)
        {
            return Object.FindObjectsOfType<BaseScreen>().FirstOrDefault(s => s.ScreenEnumValue == aScreen && s.gameObject.activeInHierarchy);
        }

        private static void Click(Component aView, string aPath)
        {
            Button button = aView.transform.Find(aPath).GetComponent<Button>();
            Assert.True(button.interactable);
            button.onClick.Invoke();
        }
    }
}
