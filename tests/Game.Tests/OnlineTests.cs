using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using LorvaTor.ScreenModule;
using TMPro;
using TorsaNix.Foundation;
using TorsaNix.Network;
using TorsaNix.Network.ScalableServer;
using TorsaNix.UserInterface.SSO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>Online play against the server stand-in, started in this process on free ports that the loaded network settings are pointed at.</summary>
    public class OnlineTests
    {
        [Fact]
        public void SignsInFromTheMainMenuAndCreatesAPublicGameThatTheLobbyLists()
        {
            int restPort = FreePort(), gamePort = FreePort();
            Action stop = StandInServer.Program.Start(restPort, gamePort);
            try
            {
                SignIn(restPort, gamePort);
                LobbyWorkflow lobby = CoreApplication.Instance.ScalableServerManager.LobbyWorkflow;

                Click(Screen(EScreen.OnlineScreen), "Buttons/CreatePublic");
                Assert.True(Frames(() => Screen(EScreen.GameCreationScreenOnline) != null));
                Click(Screen(EScreen.GameCreationScreenOnline), "Players/AddPlayer");
                Frames(() => false, 5);
                Click(Screen(EScreen.GameCreationScreenOnline), "Create");

                // The server lists the new game, with its creator, to the lobby
                Assert.True(Frames(() => lobby.LobbyGames.Count == 1));
                Assert.Equal("tester", lobby.LobbyGames[0].Players.Single().Name);
                Assert.Equal(2, lobby.LobbyGames[0].Configuration.MaxPlayers);
            }
            finally { Leave(stop); }
        }

        //! Boots as shipped, points the network settings at the server stand-in's ports, and signs in as "tester" from the main menu to the lobby
        internal static void SignIn(int aRestPort, int aGamePort)
        {
            Environment.SetEnvironmentVariable("TM_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            StartTests.Reset();
            AssetLoader.Use(Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../src/Assets")));
            AssetLoader.Load<RuntimeConfig>("RuntimeConfig").configurationType = RuntimeConfig.ConfigurationType.Production; // as shipped, whatever a test before set
            Object.Instantiate(AssetLoader.Load<GameObject>("Boot"));
            Assert.True(Frames(() => Screen(EScreen.MainMenuScreen) != null && MainMenuScreen.HasBeenShown));
            NetworkParameters parameters = CoreApplication.Instance.NetworkParameters;
            parameters.ScalableServerCredentials.HostPort = aGamePort;
            var environments = (List<NetworkParameters.RestApiEnvironment>)typeof(NetworkParameters).GetField("_restApiEnvironments", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(parameters);
            environments[0].baseUrl = "http://127.0.0.1:" + aRestPort;

            Click(Screen(EScreen.MainMenuScreen), "Buttons/Online");
            Assert.True(Frames(() => Object.FindObjectOfType<SignInPopUp>() != null));
            SignInPopUp signIn = Object.FindObjectOfType<SignInPopUp>();
            signIn.transform.Find("Login").GetComponent<TMP_InputField>().text = "tester";
            signIn.transform.Find("Password").GetComponent<TMP_InputField>().text = "secret";
            Click(signIn, "SignIn");
            Assert.True(Frames(() => Screen(EScreen.OnlineScreen) != null, 1500));
            Assert.True(Frames(() => CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyState == LobbyState.InLobby));
        }

        //! The game leaves first, so no thread of its connection outlives the test; then the server stops
        internal static void Leave(Action aStopServer)
        {
            if (CoreApplication.HasInstance) CoreApplication.Instance.ScalableServerManager.ServerConnection.Disconnect(false);
            Frames(() => false, 5);
            aStopServer();
            StartTests.Reset();
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        //! Runs frames in real time until the condition holds (true) or the frames run out (false)
        internal static bool Frames(Func<bool> aDone, int aMax = 600)
        {
            for (int i = 0; i < aMax; i++)
            {
                if (aDone()) return true;
                EngineLoop.Tick(1f / 60f);
                Thread.Sleep(10);
            }
            return aDone();
        }

        internal static BaseScreen Screen(EScreen aScreen)
        {
            return Object.FindObjectsOfType<BaseScreen>().FirstOrDefault(s => s.ScreenEnumValue == aScreen && s.gameObject.activeInHierarchy);
        }

        internal static void Click(Component aView, string aPath)
        {
            Button button = aView.transform.Find(aPath).GetComponent<Button>();
            Assert.True(button.interactable);
            button.onClick.Invoke();
        }
    }
}
