/*
 * Advances the game state's event cursor by one and, when the event read there is not null, makes
 * it the provider's current event, marked ToHandle. ToHandleTransition later matches that current
 * event against its handler states.
 */
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor.StateMachine;
using UnityEngine;

[System.Serializable]
[CreateAssetMenu( menuName = "State Machine/State/SetPendingEventToHandleState" )]
public class SetPendingEventToHandleState : USerializableState
{
    public override void Begin( IServiceProvider aServiceProvider )
    {
        GameState gameState = aServiceProvider.GetCurrentGame().GameInfo.GameState;
        TM_EventProvider eventProvider = aServiceProvider.GetEventProvider();
        TM_EventHistory eventHistory = aServiceProvider.GetEventHistory();

        IEvent pendingEvent = GetPendingEventToHandle( gameState, eventHistory );
        if( pendingEvent != null )
            eventProvider.SetCurrentProvidedEvent( pendingEvent, TM_EventProvider.EStatus.ToHandle );
    }

    public override void Update()
    {
    }

    public override void End()
    {
    }

    /// <summary>
    /// Reads first, then advances. CurrentEventIndex goes up even when GetNextEvent returns null.
    /// Subclasses override this method to choose which event to return.
    /// </summary>
    protected virtual IEvent GetPendingEventToHandle(GameState aGameState, TM_EventHistory aEventHistory)
    {
        IEvent nextEvent = aGameState.GetNextEvent();
        aGameState.CurrentEventIndex++;
        return nextEvent;
    }
}
