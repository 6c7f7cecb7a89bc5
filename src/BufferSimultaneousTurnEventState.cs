/*
 * Hands the event the event provider currently exposes to the simultaneous-turn buffer as soon as
 * the state begins; Update and End do nothing.
 */
using LorvaTor.StateMachine;
using System;

public class BufferSimultaneousTurnEventState : USerializableState
{
    public override void Begin(IServiceProvider aServiceProvider)
    {
        TM_EventProvider eventProvider = aServiceProvider.GetEventProvider();
        SimultaneousTurnBuffer simultaneousTurnBuffer = aServiceProvider.GetSimultaneousTurnBuffer();
        
        simultaneousTurnBuffer.BufferEvent(eventProvider.CurrentEvent);
    }

    public override void Update()
    { }

    public override void End()
    { }

}
