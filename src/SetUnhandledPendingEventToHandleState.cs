/*
 * Keeps advancing through the game state's events until it finds one the history doesn't mark
 * Handled and returns it, or returns null when the events run out. Each skipped event still moves
 * CurrentEventIndex forward.
 */
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor.StateMachine;
using UnityEngine;

public class SetUnhandledPendingEventToHandleState : SetPendingEventToHandleState
{
    protected override IEvent GetPendingEventToHandle(GameState aGameState, TM_EventHistory aEventHistory)
    {
        IEvent pendingEvent = null;

        aGameState.GetWaitingEventCount();
        bool found = false;
        
        do
        {
            pendingEvent = base.GetPendingEventToHandle( aGameState, aEventHistory );

            //no more event to get, we end here
            if(pendingEvent == null)
                break;

            // have we already handled our event ?
            found = aEventHistory.HasEventWithStatus(pendingEvent, TM_EventHistory.EStatus.Handled );
        }
        while( found );

        return pendingEvent;
    }
}
