using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LorvaTor.ScreenModule;
using TMPro;
using TorsaNix.Foundation;
using TorsaNix.Network;
using TorsaNix.Network.ScalableServer;
using TorsaNix.UserInterface.SSO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestHost;
using com.zenmerix.async;
using com.zenmerix.mm;
using Google.Protobuf;
using LorvaTor.EltaVio;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>Online play against the server stand-in, started in this process on free ports that the loaded network settings are pointed at.</summary>
    public class OnlineTests
    {
        [Fact]
        public void AGameStartsWhenASecondPlayerJoinsAndTheFirstTurnIsRelayedToThem()
        {
            int restPort = FreePort(), gamePort = FreePort();
            Action stop = StandInServer.Program.Start(restPort, gamePort);
            try
            {
                SignIn(restPort, gamePort);
                LobbyWorkflow lobby = CoreApplication.Instance.ScalableServerManager.LobbyWorkflow;

                // The server lists the new game, with its creator, to the lobby
                CreateTwoPlayerPublicGame(lobby);
                Assert.Equal("tester", lobby.LobbyGames[0].Players.Single().Name);
                Assert.Equal(2, lobby.LobbyGames[0].Configuration.MaxPlayers);
                // The time chosen on the creation screen (one step above the default 2 h) is the game's at the server
                Assert.Equal(18000, lobby.LobbyGames[0].Configuration.Timeout);

                // The second player, a plain client of the protocol, joins the full game, which starts
                using (var bob = new PlainClient(restPort, gamePort, "bob"))
                {
                    bob.Send(new Message { LobbyJoinGameRequest = new LobbyJoinGameRequest { GameId = lobby.LobbyGames[0].GameId } });
                    Message created = null;
                    Assert.True(Frames(() => (created = bob.Take(Message.RequestOneofCase.GameCreatedRequest)) != null));
                    bob.Send(new Message { GameForfeitRequest = new GameForfeitRequest { GameId = created.GameCreatedRequest.GameId } });

                    // The game loads on the tester's side; its first commit, the colour order, reaches bob with the game's state
                    Message relayed = null;
                    Assert.True(Frames(() => (relayed = bob.Take(Message.RequestOneofCase.ClientDataRequest)) != null, 3000));
                    Assert.Equal("tester", relayed.ClientDataRequest.Sender.Name);
                    var turn = (RentaBex.WelviNor.Plugin.Domain.Message.Message)AsmodeeManager.Instance.ServerConnectionHandler
                        .DeserializeProtoBufData<RentaBex.WelviNor.Plugin.Domain.Message.IMessage>(relayed.ClientDataRequest.Data.ToByteArray());
                    Assert.Contains(turn.GameState.Events, e => e is RentaBex.WelviNor.Game.Domain.GameState.Events.PlayerColorOrderEvent);
                    // The server took the commit: the setup's corporation choice follows
                    Assert.True(Frames(() => Screen(EScreen.CorporationSelectionPopup) != null, 1500));
                    // As a player looks at the offer, the started game's first status report arrives and syncs the game before any choice
                    bool reported = false;
                    AsmodeeManager.Instance.ServerConnectionHandler.StartedGameListReceived += () => reported = true;
                    Assert.True(Frames(() => reported));

                    // Bob, who forfeited as the game began, is played by the AI that the tester's start runs for his seat: it makes
                    // his choices, plays his turns and, after production, researches for him, so the next generation's actions begin
                    Play(EStateMachine.Research);
                    Play(EStateMachine.Action);
                    Assert.Equal(EStateMachine.Action, GameManager.Instance.Game.GameFlow.CurrentPhase);
                    Assert.Equal(2, GameManager.Instance.Game.GameData.GenerationLevel);
                }
            }
            finally
            {
                EngineLoop.BuildScene = null;
                Leave(stop);
            }
        }

        [Fact]
        public void StoppingTheServerInAGameShowsOneConnectionAlertWhoseBackLeavesForTheMenu()
        {
            int restPort = FreePort(), gamePort = FreePort();
            Action stop = StandInServer.Program.Start(restPort, gamePort);
            try
            {
                SignIn(restPort, gamePort);
                LobbyWorkflow lobby = CoreApplication.Instance.ScalableServerManager.LobbyWorkflow;
                CreateTwoPlayerPublicGame(lobby);
                using (var bob = new PlainClient(restPort, gamePort, "bob"))
                {
                    bob.Send(new Message { LobbyJoinGameRequest = new LobbyJoinGameRequest { GameId = lobby.LobbyGames[0].GameId } });
                    Assert.True(Frames(() => Screen(EScreen.CorporationSelectionPopup) != null, 3000));

                    // The server goes: the game shows the interface skin's alert, once, with its text and Back
                    stop();
                    Assert.True(Frames(() => Object.FindObjectOfType<TorsaNix.Network.UI.AlertController>() != null));
                    Frames(30);
                    var alert = Object.FindObjectsOfType<TorsaNix.Network.UI.AlertController>().Single();
                    Assert.Equal("Connecting...", alert.transform.Find("Message").GetComponent<TMP_Text>().text);
                    Assert.Equal("Back", alert.GetComponentsInChildren<Button>().Single().GetComponentInChildren<TMP_Text>().text);

                    // Back quits the game for the main menu
                    Click(alert, "Actions/AlertActionButton(Clone)");
                    Assert.True(Frames(() => Screen(EScreen.MainMenuScreen) != null));
                    Assert.Null(Object.FindObjectOfType<TorsaNix.Network.UI.AlertController>());
                }
            }
            finally
            {
                EngineLoop.BuildScene = null;
                Leave(stop);
            }
        }

        //! Boots as shipped, points the network settings at the server stand-in's ports, and signs in as "tester" from the main menu to the lobby
        internal static void SignIn(int aRestPort, int aGamePort)
        {
            NewDataFolder();
            Boot();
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

        //! Online screen → Create public → the next time a player → one more seat → Create, until the lobby lists the game
        private static void CreateTwoPlayerPublicGame(LobbyWorkflow aLobby)
        {
            Click(Screen(EScreen.OnlineScreen), "Buttons/CreatePublic");
            Assert.True(Frames(() => Screen(EScreen.GameCreationScreenOnline) != null));
            Click(Screen(EScreen.GameCreationScreenOnline), "Panels/Settings/Time/Next");
            Click(Screen(EScreen.GameCreationScreenOnline), "Players/AddPlayer");
            Frames(() => false, 5);
            AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.ForceGameSeed(1);   // the same deal each run (the seed is our choice)
            Click(Screen(EScreen.GameCreationScreenOnline), "Create");
            Assert.True(Frames(() => aLobby.LobbyGames.Count == 1));
        }

        //! The game leaves first, so no thread of its connection outlives the test; then the server stops
        internal static void Leave(Action aStopServer)
        {
            if (CoreApplication.HasInstance) CoreApplication.Instance.ScalableServerManager.ServerConnection.Disconnect(false);
            Frames(() => false, 5);
            aStopServer();
            Reset();
        }
    }
}
