/*
 * Produces a PlayerChange event that names the next player to act, chosen from the game state's
 * NextPlayers list, and records the previous player. No prompt is shown.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
[CreateAssetMenu( menuName = "State Machine/State/RequestPlayerChangeState" )]
public class RequestPlayerChangeState : RequestInputState<PlayerChange>
{
    public override PlayerChange GetDefaultInput( int aPlayerID, int aProxyPlayerID )
    {
        return new PlayerChange( GetNextPlayerLocalID( CurrentGameInfo.GameState.Base.NextPlayers, aPlayerID ), aProxyPlayerID ) { 
            LastPlayingPlayerLocalID = aPlayerID
        };
    }

    public override void RequestInput() { }

    public virtual int GetNextPlayerLocalID( List<int> aNextPlayers, int aPreviousPlayerID )
    {
        // A plain circular step: with list [3,1,2] and previous player 2, index 2 wraps to 0 and
        // gives 3. An absent ID gives -1 and so the first entry.
        int currentIndex = aNextPlayers.IndexOf( aPreviousPlayerID );
        int nextIndex = ( currentIndex + 1 ) % aNextPlayers.Count;
        return aNextPlayers[ nextIndex ];
    }
}
