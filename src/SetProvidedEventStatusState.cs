/*
 * Adds the status flags set in the inspector to the event provider's current status with a bitwise
 * OR. Flags that are already set stay set.
 */
using System;
using UnityEngine;
using LorvaTor.StateMachine;

public class SetProvidedEventStatusState : USerializableState
{
    [SerializeField]
    private TM_EventProvider.EStatus m_StatusToSet;

    public override void Begin( IServiceProvider aServiceProvider )
    {
        aServiceProvider.GetEventProvider().CurrentStatus |= m_StatusToSet;
    }

    public override void Update()
    {
    }

    public override void End()
    {
    }
}
