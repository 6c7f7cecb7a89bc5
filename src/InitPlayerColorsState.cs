/*
 * Sets player colors at game start and passes them on as a PlayerColorOrderEvent. Colors are
 * assigned only for the create and inviteSent launch methods; any other method finishes at once.
 * An offline game takes the order from local preferences, or the default order when random color
 * is set, and applies it within Begin. An online game requests every player's preference from the
 * server, desynchronizes the online synchronization, and applies the order from the response
 * callback. SetColorOrder fills the event, gives it to the event provider as ToSave, and is the
 * path that sets IsFinished to true when colors are assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using com.zenmerix.async;

using UnityEngine;

using LorvaTor;

using LorvaTor.EltaVio;

using TorsaNix.Utils;

using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor.StateMachine;


[Serializable]
[CreateAssetMenu(menuName = "State Machine/State/InitPlayerColorsState")]
public class InitPlayerColorsState : USerializableState
{
    /// <summary>
    /// This is false while colors are pending. It becomes true once SetColorOrder has run, or at
    /// once when no colors are assigned.
    /// </summary>
    public bool IsFinished { get; private set; }

    private TM_EventProvider _EventProvider;
    private OnlineSynchronizationService _OnlineSynchronization;
    private ServerConnectionHandler _ServerConnectionHandler;
    /// <summary>
    /// Created in Begin and filled later by SetColorOrder, which needs it to exist first.
    /// </summary>
    private PlayerColorOrderEvent _ColorOrderEvent;

    private const string _kModuleName = "InitPlayerColorsState";

    public override void Begin(IServiceProvider aServiceProvider)
    {
        this._EventProvider = aServiceProvider.GetEventProvider();
        this._OnlineSynchronization = aServiceProvider.GetOnlineSynchronization();
        this._ServerConnectionHandler = aServiceProvider.GetServerConnectionHandler();

        TM_Game game = aServiceProvider.GetCurrentGame();
        TM_GameInfo gameInfo = game.GameInfo;
        TM_GameData gameData = game.GameData;

        this.IsFinished = false;
        if (gameInfo.LaunchMethod == ELaunchMethod.create || gameInfo.LaunchMethod == ELaunchMethod.inviteSent)
        {
            //apply to all player the colour
            AsmoLogger.Info(_kModuleName, $"[{_kModuleName}] Launch Method '{gameInfo.LaunchMethod}': Assign player colors");

            if (gameInfo.IsOnline)
            {
                AsmoLogger.Info(_kModuleName, "[InitPlayerColorsState] Online Game: Send request for player color preferences");

                // The started game with this GameID supplies the TurnId used for the online event.
                var thisGame = this._ServerConnectionHandler.StartedGamesList.Find((StatusReport x) => x.GameId == gameInfo.GameID);

                // Update color order if necessary
                _ColorOrderEvent = new PlayerColorOrderEvent(thisGame.TurnId, 0);

                // Ask server for all player preferences
                var allPlayers = gameInfo.Players;
                List<PlayerColorPreference> preferenceList = new List<PlayerColorPreference>();
                // Local IDs run from 1 to the player count, so index i reads player i+1.
                for (int playerIndex = 0; playerIndex < allPlayers.Count; playerIndex++)
                {
                    var player = gameInfo.GetPlayerWithLocalId(playerIndex + 1);
                    preferenceList.Add(new PlayerColorPreference(player.DowPlayer.WWWId, player.DowPlayer.Id));
                }
                // OnColorPreferencesReceived is given as the callback, and it finishes this state.
                AsmodeeManager.Instance.RestApiHandler.RequestUsersColorPreferences(preferenceList, OnColorPreferencesReceived);

                // Block the game until server response is received
                this._OnlineSynchronization.Desynchronize();
            }
            else
            {
                // Offline, the first event argument is the current player's local ID rather than a
                // server turn ID.
                this._ColorOrderEvent = new PlayerColorOrderEvent(gameInfo.CurrentPlayerLocalId, 0);

                // Local game : apply the player preference
                AsmoLogger.Info(_kModuleName, "Offline Game: Get color order from local player preferences");

                EPlayerColor[] colorOrder;
                // With random color set, the data set's default order is used instead of the
                // stored preference order.
                if (AsmodeeManager.Instance.RestApiHandler.GameData.RandomColor)
                {
                    colorOrder = GameManager.Instance.DataSet.ColorBank.DefaultColorOrder;
                }
                else
                {
                    colorOrder = AsmodeeManager.Instance.RestApiHandler.GameData.ColorOrderPreference;
                }

                this.SetColorOrder(colorOrder);
            }
        }
        else
        {
            //Don't apply colour
            //it means the game was created from a saved data file (previous session or through async)
            AsmoLogger.Info(_kModuleName, $"Launch Method '{gameInfo.LaunchMethod}': Do nothing");

            // No event is provided in this branch, and IsFinished is set directly.
            this.IsFinished = true;
        }
    }

    /// <summary>
    /// Logs each received preference, then uses PlayerColorPreference.GetPlayerColorOrder to get
    /// one order for all players.
    /// </summary>
    void OnColorPreferencesReceived(List<PlayerColorPreference> preferenceList)
    {
        // Log
        string debugPreferenceStr = $"Color Preferences received :";
        foreach (var preference in preferenceList)
        {
            debugPreferenceStr += $"\n- Player {preference.UserId} (local id: {preference.LocalId}) has preference: Random: {preference.Random} | Color order: {preference.PreferredOrder?.Print(true) ?? "NULL"}";
        }
        AsmoLogger.Info(_kModuleName, debugPreferenceStr);


        var colorOrder = PlayerColorPreference.GetPlayerColorOrder(preferenceList);
        this.SetColorOrder(colorOrder);
    }

    /// <summary>
    /// Colors are stored as ints in the same order, so entry 0 becomes player 1's color in
    /// HandlePlayerColorOrderEventState.
    /// </summary>
    void SetColorOrder(EPlayerColor[] colorOrder)
    {
        this._ColorOrderEvent.ColorOrder = new List<int>();
        for (int colorIndex = 0; colorIndex < colorOrder.Length; colorIndex++)
        {
            this._ColorOrderEvent.ColorOrder.Add((int)colorOrder[colorIndex]);
        }
        AsmoLogger.Info(_kModuleName, $"Apply Color Order: " + colorOrder.Print(true));

        // IsFinished is set only after the event has been provided, so the flag never reports done
        // before the event exists.
        this._EventProvider.SetCurrentProvidedEvent(this._ColorOrderEvent, TM_EventProvider.EStatus.ToSave);
        this.IsFinished = true;
    }

    public override void Update()
    {
        
    }

    public override void End()
    {
        
    }
}
