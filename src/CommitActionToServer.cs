/*
 * Commits the local player's finished action and the serialized game state to the server once the
 * server's turn report names that player as acting. Begin blocks local play and marks the online
 * state desynchronized. Update then polls the started-games list each frame until the report's
 * turn id matches the acting player, sends a message to the other players and waits for their
 * first client data request. That request sets IsGameStateSynchronized and starts the commit,
 * whose successful callback sets IsActionSynchronized; End removes the request handler and clears
 * the cached references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Game.Domain.GameState;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Game.Domain.Message;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using com.zenmerix.async;
using Google.Protobuf;
using LorvaTor.EltaVio;
using LorvaTor.StateMachine;
using Newtonsoft.Json;
using UnityEngine;
using IEvent = RentaBex.WelviNor.Plugin.Domain.GameState.IEvent;
using GameStateBase = RentaBex.WelviNor.Plugin.Domain.GameState.GameStateBase;

/// <summary>
/// This state handles the synchronization and commits the action from the active player,
/// along with the current game-state to the server.
/// </summary>
[CreateAssetMenu(menuName = "State Machine/State/CommitActionToServer")]
[Serializable]
public class CommitActionToServer : USerializableState
{
    private TM_GameInfo gameInfo;
    private ServerConnectionHandler serverConnectionHandler;
    private OnlineSynchronizationService onlineSynchronizationService;
    private TM_EventProvider eventProvider;
    /// <summary>
    /// Set once the turn report matches, so later Update calls return at once and the message is
    /// not sent twice.
    /// </summary>
    private bool isAllowedToCommitAction;

    public sealed override void Begin(IServiceProvider serviceProvider)
    {
        serverConnectionHandler = serviceProvider.GetServerConnectionHandler();
        onlineSynchronizationService = serviceProvider.GetOnlineSynchronization();
        gameInfo = serviceProvider.GetCurrentGame().GameInfo;
        eventProvider = serviceProvider.GetEventProvider();
        isAllowedToCommitAction = false;

        gameInfo.ForbidLocalPlayerToPlay();
        // Not synchronized until this commit is: a buffered choice comes after the commits made for a seat this start plays for
        onlineSynchronizationService.Desynchronize();
    }

    public override void Update()
    {
        if (isAllowedToCommitAction)
        {
            return;
        }

        // Find returns null when the game is missing from the started games list, and the state
        // then waits across frames until it appears.
        StatusReport gameCurrentTurnIndex = serverConnectionHandler.StartedGamesList.Find(x => x.GameId == gameInfo.GameID);
        if (gameCurrentTurnIndex == null)
        {
            return;
        }

        gameInfo.GetTurnIndex();
        int actingPlayerID = GetActingPlayerID();

        // Example: after a PlayerChange whose last playing player is 2, the commit waits until the
        // report's TurnId is 2.
        if (gameCurrentTurnIndex.TurnId != actingPlayerID)
        {
            AsmoLogger.Debug("Online", $"Waiting to be allowed to commit actions. ActingID: {actingPlayerID.ToString()}; TurnID: {gameCurrentTurnIndex.TurnId.ToString()}; ");
            return;
        }

        isAllowedToCommitAction = true;

        SynchronizeGameState();
    }

    /// <summary>
    /// Removing the handler here also covers leaving the state before any client data request has
    /// arrived.
    /// </summary>
    public sealed override void End()
    {
        serverConnectionHandler.ServerConnection.ClientDataRequestReceived -= OnClientDataEvent;

        serverConnectionHandler = null;
        onlineSynchronizationService = null;
        gameInfo = null;
        eventProvider = null;
        isAllowedToCommitAction = false;
    }

    private void SynchronizeGameState()
    {
        var lastSavedEvent = gameInfo.GameState.GetLastEvent<IEvent>();
        MessageType messageType = GetMessageType(lastSavedEvent);

        // The handler is attached before the message goes out, so a request answering it finds the
        // handler in place; the first such request detaches it again.
        serverConnectionHandler.ServerConnection.ClientDataRequestReceived += OnClientDataEvent;

        var opponentsLocalID = serverConnectionHandler.GameInfo.GetPlayersLocalIDs();
        serverConnectionHandler.SendMessage(messageType, opponentsLocalID);
    }

    private void OnClientDataEvent(ClientDataRequest request, long packetId)
    {
        serverConnectionHandler.ServerConnection.ClientDataRequestReceived -= OnClientDataEvent;
        onlineSynchronizationService.IsGameStateSynchronized = true;

        // Send to server.
        SendActionToServer();
    }

    private void SendActionToServer()
    {
        var gameState = gameInfo.GameState.Base;
        var nextPlayers = GetNextPlayers(eventProvider, gameState);

        int locationPlayerID = GetActingPlayerID();

        string nextPlayersString = $"Committing player action for player {locationPlayerID}. Next Players: {string.Join(",", nextPlayers.Select(i => i.ToString()).ToArray())}";
        AsmoLogger.Debug("Online", nextPlayersString);

        // The full game state goes through the connection handler's protobuf serializer, while the
        // state summary is a protobuf message turned straight into bytes.
        byte[] stateData = serverConnectionHandler.SerializeProtoBufData(gameState);
        byte[] summaryData = gameInfo.GameState.StateSummary.ToByteArray();

        CoreApplication.Instance.ScalableServerManager.GameWorkflow.CommitAction(errorCode =>
        {
            // On any error code neither flag is touched, so IsActionSynchronized stays false.
            if (errorCode != null)
            {
                return;
            }

            gameInfo.UpdateUserAllowedToPlay();
            onlineSynchronizationService.IsActionSynchronized = true;
        },
        gameInfo.GameID,
        locationPlayerID,
        stateData,
        nextPlayers,
        summaryData);
    }

    private MessageType GetMessageType(IEvent lastSavedEvent)
    {
        if (lastSavedEvent is PlayerChange)
        {
            return MessageType.DoPlayerChange;
        }

        return MessageType.DoGameAction;
    }

    private List<int> GetNextPlayers(TM_EventProvider eventProvider, GameStateBase gameStateBase)
    {
        // Outside a player change, the game state's own NextPlayers list is passed on as is; only
        // a player change works on a copy, so reordering it leaves the game state's list
        // untouched.
        if (!(eventProvider.CurrentEvent is PlayerChange playerChange))
        {
            return gameStateBase.NextPlayers;
        }

        // Sets the first player in the list as the one that just played.
        var nextPlayers = new List<int>(gameStateBase.NextPlayers);
        nextPlayers.Rearrange(playerChange.PlayerLocalID);
        return nextPlayers;
    }

    private int GetActingPlayerID()
    {
        var currentEvent = eventProvider.CurrentEvent;

        // A player change event names the next player, so for it the acting player is the one who
        // just played; any other event names its own actor.
        if (currentEvent is PlayerChange playerChangeEvent)
        {
            return playerChangeEvent.LastPlayingPlayerLocalID;
        }

        return currentEvent.PlayerLocalID;
    }
}
