/*
 * Takes the pending event out of the simultaneous-turn buffer with Consume and makes it the
 * provider's current event, marked ToSave. SaveEventState clears that flag after saving.
 */
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor.StateMachine;

public class SetBufferedEventToSaveState : USerializableState
{
    public override void Begin( IServiceProvider aServiceProvider )
    {
        TM_EventProvider eventProvider = aServiceProvider.GetEventProvider();
        SimultaneousTurnBuffer simultaneousTurnBuffer = aServiceProvider.GetSimultaneousTurnBuffer();
        
        IEvent pendingEvent = simultaneousTurnBuffer.Consume();
        eventProvider.SetCurrentProvidedEvent( pendingEvent, TM_EventProvider.EStatus.ToSave );
    }

    public override void Update()
    {
    }

    public override void End()
    {
    }
}
