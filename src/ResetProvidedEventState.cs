/*
 * Clears the shared event provider on entry; Update and End do nothing.
 */
using System;
using LorvaTor.StateMachine;

public class ResetProvidedEventState : USerializableState
{
    public override void Begin( IServiceProvider aServiceProvider )
    {
        TM_EventProvider eventProvider = aServiceProvider.GetEventProvider();
        eventProvider.Reset();
    }

    public override void Update()
    {
    }

    public override void End()
    {
    }
}
