/*
 * Applies a player change event by making the event's player the next to play in the game info,
 * and marks the event handled right away. It also fetches the requested-player service on init and
 * clears it on clean-up.
 */
using LorvaTor.StateMachine;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "State Machine/State/HandlePlayerChangeState")]
[Serializable]
public class HandlePlayerChangeState : HandleEventState<PlayerChange>
{
    private RequestedPlayerService m_RequestedPlayerToPlay = null;

    public override void InitializeData(IServiceProvider aServiceProvider)
    {
        base.InitializeData(aServiceProvider);

        m_RequestedPlayerToPlay = aServiceProvider.GetRequestedPlayerToPlay();
    }

    public override void CleanData()
    {
        base.CleanData();

        m_RequestedPlayerToPlay = null;
    }

    public override void HandleEvent(PlayerChange aEventToHandle)
    {
        ChangePlayerToNextPlayer(aEventToHandle.PlayerLocalID);
    }

    /// <summary>
    /// Subclasses can override this step to change how the switch is made.
    /// </summary>
    protected virtual void ChangePlayerToNextPlayer(int aNextPlayerLocalID)
    {
        _GameInfo.ChangePlayerToNextPlayer(aNextPlayerLocalID);
        UpdateEventStatus();
    }
}
