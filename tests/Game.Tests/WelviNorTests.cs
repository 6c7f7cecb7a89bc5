/*
 * Checks that game-state events keep their nested parts through JSON, through a save file written
 * and read by the save manager, and through the state serializer. PlayedAction builds the shared
 * fixture: a card play spending 12 and 2 resources, with a tile-placement sub-action and a handled
 * passive effect, followed by a player change. Other tests check three things: unset and empty
 * selections stay apart, the event provider copies its event deeply, and the history matches a
 * round-tripped event to the requested one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Game.Domain.Message;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using RentaBex.WelviNor.Plugin.Domain.Message;
using RentaBex.WelviNor.Plugin.Manager.Save;
using Xunit;

namespace Game.Tests
{
    public class WelviNorTests
    {
        /// <summary>
        /// The stream is rewound and read by a second serializer instance, so the result depends
        /// only on the bytes written.
        /// </summary>
        static T SerializerRoundTrip<T>(object aValue)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new TorsaNixSerializer().Serialize(stream, aValue);
                stream.Position = 0;
                return (T)new TorsaNixSerializer().Deserialize(stream, null, typeof(T));
            }
        }

        static GameStateBase SaveFileRoundTrip(GameStateBase aState)
        {
            // Each call gets a new data folder, so the wildcard listing below can expect exactly
            // the one save just written.
            string folder = TestHost.NewDataFolder();
            // An absolute name keeps the file in the temporary folder on every platform.
            string fileName = Path.Combine(folder, "Saves", "game.sav");
            SaveManager.SaveGameState(aState, fileName);
            Assert.Single(SaveManager.GetLocalFiles(Path.Combine(folder, "Saves", "*.sav")));
            return SaveManager.LoadGameState<GameStateBase>(fileName);
        }

        static GameStateBase JsonRoundTrip(GameStateBase aState)
        {
            return JsonConvert.DeserializeObject<GameStateBase>(JsonConvert.SerializeObject(aState));
        }

        static GameStateBase PlayedAction()
        {
            // The top action sets TargetChildActionID to 0 while the sub-action leaves it unset,
            // reading as -1. Both values must survive loading.
            GameActionEvent action = new GameActionEvent(2, 1, (int)EActionType.PlayCard) { GameActionID = "3", TargetChildActionID = 0 };
            action.ResourcesToSpend.AddOrUpdate(EResourceType.MegaCredit, false, 12);
            action.ResourcesToSpend.AddOrUpdate(EResourceType.Steel, false, 2);
            action.SubActionEvents.Add(new GameActionEvent(2, 1, (int)EActionType.PlaceTile) { GameActionID = "3.0", TilePlacement = new TilePlacementInfo(0, 3) });
            action.PassiveEffectsTriggered.Add(new GameActionEvent(3, 1, (int)EActionType.IncreaseResource) { GameActionID = "7.1", ResourceInfo = new ResourceInformation((int)EResourceType.Plant, true, 1), ActionHasBeenHandled = true });
            GameStateBase state = new GameStateBase { NextPlayers = new List<int> { 2, 3 } };
            state.Events.Add(action);
            state.Events.Add(new PlayerChange(3, 1) { LastPlayingPlayerLocalID = 2 });
            return state;
        }

        [Fact]
        public void PlayedActionSurvivesTheSaveJsonAndTheStateSerializer()
        {
            GameStateBase played = PlayedAction();
            foreach (GameStateBase loaded in new[] { JsonRoundTrip(played), SaveFileRoundTrip(played) })
            {
                Assert.Equal(new[] { 2, 3 }, loaded.NextPlayers);
                GameActionEvent action = Assert.IsType<GameActionEvent>(loaded.Events[0]);
                Assert.Equal(2, loaded.Events.Count);
                Assert.Equal(12, action.ResourcesToSpend.GetResource(EResourceType.MegaCredit, false).Quantity);
                Assert.Equal(2, action.ResourcesToSpend.GetResource(EResourceType.Steel, false).Quantity);
                Assert.Equal(0, action.TargetChildActionID);
                // The fixture never sets Time, yet the loaded value must equal the original's.
                Assert.Equal(played.Events[0].Time, action.Time);

                GameActionEvent tile = Assert.Single(action.SubActionEvents);
                // The sub-action keeps its ID, tile 0 of type 3 from TilePlacementInfo(0, 3), and
                // the unset child ID -1.
                Assert.Equal(("3.0", 0, 3, -1), (tile.GameActionID, tile.TilePlacement.TileID, tile.TilePlacement.TileType, tile.TargetChildActionID));
                GameActionEvent passive = Assert.Single(action.PassiveEffectsTriggered);
                Assert.True(passive.ActionHasBeenHandled);
                Assert.Equal((3, (int)EResourceType.Plant, true, 1), (passive.PlayerLocalID, passive.ResourceInfo.ResourceType, passive.ResourceInfo.IsProdResource, passive.ResourceInfo.Quantity));
                Assert.Equal(2, Assert.IsType<PlayerChange>(loaded.Events[1]).LastPlayingPlayerLocalID);
            }
        }

        [Fact]
        public void ChoicesLeftOpenStayOpenAndEmptyChoicesStayMade()
        {
            // An empty list marks a choice made with nothing picked, and a null list marks a
            // choice still open. The round trip must keep the two apart, and an unset Corporation
            // reads back as -1.
            StartingCardEvent start = new StartingCardEvent(1, 1) { SelectedCards = new List<int>() };
            GameStateBase state = new GameStateBase();
            state.Events.Add(start);
            state.Events.Add(new SelectResearchCardsEvent(2, 2));
            state.Events.Add(new FinalPlantConversionEvent(2, 2) { GreeneryTilePositions = new List<int>() });

            GameStateBase loaded = SerializerRoundTrip<GameStateBase>(state);

            StartingCardEvent loadedStart = (StartingCardEvent)loaded.Events[0];
            Assert.Empty(loadedStart.SelectedCards);
            Assert.Null(loadedStart.SelectedPreludeCards);
            Assert.Equal(-1, loadedStart.Corporation);
            Assert.Null(((SelectResearchCardsEvent)loaded.Events[1]).SelectedCards);
            Assert.Empty(((FinalPlantConversionEvent)loaded.Events[2]).GreeneryTilePositions);
        }

        [Fact]
        public void ProvidedActionIsCopiedWithoutSharingItsParts()
        {
            TM_EventProvider provider = new TM_EventProvider();
            provider.SetCurrentProvidedEvent(PlayedAction().Events[0], TM_EventProvider.EStatus.ToSave);

            // The copy constructor must duplicate the event. Changing the copy's tile ID to 40 and
            // its MegaCredit cost to 0 leaves the original at 0 and 12.
            TM_EventProvider copy = new TM_EventProvider(provider);
            GameActionEvent copiedAction = (GameActionEvent)copy.CurrentEvent;
            copiedAction.SubActionEvents[0].TilePlacement.TileID = 40;
            copiedAction.ResourcesToSpend.AddOrUpdate(EResourceType.MegaCredit, false, 0);

            GameActionEvent action = (GameActionEvent)provider.CurrentEvent;
            Assert.Equal(action.Time, copiedAction.Time);
            Assert.Equal(0, action.SubActionEvents[0].TilePlacement.TileID);
            Assert.Equal(12, action.GetResourceToSpend(EResourceType.MegaCredit, false));
            Assert.Equal(0, copiedAction.GetResourceToSpend(EResourceType.MegaCredit, false));
        }

        [Fact]
        public void EventReadBackFromTheServerIsKnownAsTheRequestedOne()
        {
            TM_EventHistory history = new TM_EventHistory();
            GameStateBase state = PlayedAction();
            // The event is registered under 1, the same number the generation lookup below uses.
            history.RegisterRequestedEvent(state.Events[0], 1);

            GameStateBase received = SerializerRoundTrip<GameStateBase>(state);
            // The received event is a separate object from the requested one. Only if the history
            // pairs them does the original count as handled.
            history.RegisterHandledEvent(received.Events[0], 1);

            Assert.True(history.HasEventWithStatus(state.Events[0], TM_EventHistory.EStatus.Handled));
            // A new action with a later Time is not taken for the handled one.
            GameActionEvent laterAction = new GameActionEvent(2, 1, (int)EActionType.PlayCard) { Time = state.Events[0].Time + 1 };
            Assert.False(history.HasEventWithStatus(laterAction, TM_EventHistory.EStatus.Handled));
            // Requesting and then handling the same event leaves one entry for that generation,
            // not two.
            Assert.Single(history.GetGenerationEventHistory<GameActionEvent>(1));
        }
    }
}
