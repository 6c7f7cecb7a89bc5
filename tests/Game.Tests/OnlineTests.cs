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
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Game.Domain.Message;
using IEvent = RentaBex.WelviNor.Plugin.Domain.GameState.IEvent;
using TurnMessage = RentaBex.WelviNor.Plugin.Domain.Message.Message;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>Online play against the server stand-in, started in this process on free ports that the loaded network settings are pointed at.</summary>
    public class OnlineTests
    {
        [Fact]
        public void AGameStartsWhenASecondPlayerJoinsAndTheFirstTurnIsRelayedToThem()
        {
            int restPort = 0, gamePort = 0;
            Action stop = null;
            try
            {
                // The server lists the new game, with its creator, to the lobby. The creation shuffles the seats: all is started
                // again until the tester plays first in generation 1, so that bob comes first in its research
                LobbyWorkflow lobby = null;
                while (lobby?.LobbyGames[0].Configuration.FirstPlayer != 1)
                {
                    if (stop != null) Leave(stop);
                    stop = StandInServer.Program.Start(restPort = FreePort(), gamePort = FreePort());
                    SignIn(restPort, gamePort);
                    lobby = CoreApplication.Instance.ScalableServerManager.LobbyWorkflow;
                    CreateTwoPlayerPublicGame(lobby);
                }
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
                    long gameId = created.GameCreatedRequest.GameId;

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

                    // Bob plays his turns as his start commits them, once the tester's player change gives him the turn: his setup
                    // (the beginner corporation, no card bought), then a pass in the actions; each event and his player change back
                    ServerConnectionHandler handler = AsmodeeManager.Instance.ServerConnectionHandler;
                    Action<IEvent> bobPlays = aEvent =>
                    {
                        TurnMessage last = null;
                        Play(() =>
                        {
                            for (Message m; (m = bob.Take(Message.RequestOneofCase.ClientDataRequest)) != null;)
                                last = handler.DeserializeProtoBufData<RentaBex.WelviNor.Plugin.Domain.Message.IMessage>(m.ClientDataRequest.Data.ToByteArray()) as TurnMessage ?? last;
                            return last?.GameState.Events.Last() is PlayerChange change && change.PlayerLocalID == 2;
                        });
                        last.GameState.NextPlayers = new List<int> { 2, 1 };
                        foreach (IEvent e in new[] { aEvent, new PlayerChange(1, 2) { LastPlayingPlayerLocalID = 2 } })
                        {
                            last.GameState.Events.Add(e);
                            last.MessageType = e is PlayerChange ? MessageType.DoPlayerChange : MessageType.DoGameAction;
                            bob.Send(new Message { MulticastDataRequest = new MulticastDataRequest { GameId = gameId, Data = ByteString.CopyFrom(handler.SerializeProtoBufData(last)), RecipientIds = { 1 } } });
                            var commit = new CommitActionRequest { GameId = gameId, PlayerId = 2, NextState = ByteString.CopyFrom(handler.SerializeProtoBufData(last.GameState)), NextSummaryData = ByteString.Empty };
                            commit.NextPlayerIds.AddRange(e is PlayerChange ? new[] { 1, 2 } : new[] { 2, 1 });
                            bob.Send(new Message { CommitActionRequest = commit });
                        }
                    };
                    bobPlays(new StartingCardEvent(2, 2) { Corporation = (int)ECorporationType.Beginner, SelectedCards = new List<int>() });
                    bobPlays(new GameActionEvent(2, 2, (int)EActionType.EndTurn) { GameActionID = EndTurnPlayerAction.END_TURN_ACTION_ID.ToString(), TurnEndType = (int)EEndTurnType.Pass });

                    // In generation 1's research, whose order bob leads, the tester's start asks the tester's choice; then bob forfeits
                    Play(EStateMachine.Research);
                    Assert.True(Frames(() => Shown(EScreen.CardSelectionScreen)));
                    Assert.Equal(2, GameManager.Instance.Game.GameInfo.CurrentPlayerLocalId);
                    bob.Send(new Message { GameForfeitRequest = new GameForfeitRequest { GameId = gameId } });
                    Assert.True(Frames(() => GameManager.Instance.Game.GameInfo.IsPlayerReplaced(2)));

                    // The AI that the tester's start runs for bob's seat researches for him before the tester's buffered choice is
                    // committed, so the next generation's actions begin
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
                using (StartWithBob(restPort, gamePort))
                {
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

        [Fact]
        public void BackOnAPublicGamesCreationScreenLeavesTheGameForTheOnlineScreen()
        {
            int restPort = FreePort(), gamePort = FreePort();
            Action stop = StandInServer.Program.Start(restPort, gamePort);
            try
            {
                SignIn(restPort, gamePort);
                LobbyWorkflow lobby = CoreApplication.Instance.ScalableServerManager.LobbyWorkflow;
                CreateTwoPlayerPublicGame(lobby);

                // The screen's own Back: the server's lobby no longer lists the game, and the Online screen is back
                Click(Screen(EScreen.GameCreationScreenOnline), "Back");
                Assert.True(Frames(() => lobby.LobbyGames.Count == 0 && Screen(EScreen.OnlineScreen) != null));
                Assert.Null(Screen(EScreen.GameCreationScreenOnline));
            }
            finally { Leave(stop); }
        }

        [Fact]
        public void QuittingAnOnlineGameLogsItsMatchAndTableStop()
        {
            int restPort = FreePort(), gamePort = FreePort();
            Action stop = StandInServer.Program.Start(restPort, gamePort);
            try
            {
                using (StartWithBob(restPort, gamePort, () => AssetLoader.Load<RuntimeConfig>("RuntimeConfig").configurationType = RuntimeConfig.ConfigurationType.Development))
                {
                    // The game menu's Main menu, confirmed: the stop events are those of the game as it was, with the tester's seat
                    Click(Screen(EScreen.GameOptionScreen), "HamburgerMenu/Menu");
                    Click(Screen(EScreen.GameOptionScreen), "HamburgerMenu/Window/MainMenu");
                    Click(Screen(EScreen.GenericPopup), "Buttons/Yes");
                    Assert.True(Frames(() => Screen(EScreen.MainMenuScreen) != null));
                    TorsaNix.Analytics.AnalyticsLog log = CoreApplication.Instance.AnalyticsManager.AnalyticsLog;
                    var events = Enumerable.Range(0, log.Size).Select(log.ItemAtIndex).ToList();
                    var matchStop = events.Single(e => e.EventType == "MATCH_STOP");
                    Assert.Equal("quit", matchStop.Properties["end_reason"].ToString());
                    Assert.Equal(2, Convert.ToInt32(matchStop.Properties["player_count_human"]));
                    Assert.True(matchStop.Properties.ContainsKey("player_faction"));
                    var tableStop = events.Single(e => e.EventType == "TABLE_STOP");
                    Assert.Equal("quit", tableStop.Properties["end_reason"].ToString());
                }
            }
            finally
            {
                EngineLoop.BuildScene = null;
                Leave(stop);
            }
        }

        //! Boots as shipped, points the network settings at the server stand-in's ports, and signs in as "tester" from the main menu to the lobby
        internal static void SignIn(int aRestPort, int aGamePort, Action aBeforeBoot = null)
        {
            NewDataFolder();
            Boot(aBeforeBoot);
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

        //! Signs in, creates a two-player public game, and lets bob, a plain client, join it: the game starts at the corporation choice
        private static PlainClient StartWithBob(int aRestPort, int aGamePort, Action aBeforeBoot = null)
        {
            SignIn(aRestPort, aGamePort, aBeforeBoot);
            LobbyWorkflow lobby = CoreApplication.Instance.ScalableServerManager.LobbyWorkflow;
            CreateTwoPlayerPublicGame(lobby);
            var bob = new PlainClient(aRestPort, aGamePort, "bob");
            bob.Send(new Message { LobbyJoinGameRequest = new LobbyJoinGameRequest { GameId = lobby.LobbyGames[0].GameId } });
            Assert.True(Frames(() => Screen(EScreen.CorporationSelectionPopup) != null, 3000));
            return bob;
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
