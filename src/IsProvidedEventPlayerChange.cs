/*
 * Condition met when the event the event provider currently exposes is a PlayerChange. The
 * provider is cached in Begin and cleared in End, and the event is read again on every check.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor.StateMachine;
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "State Machine/Condition/IsProvidedEventPlayerChange")]
[Serializable]
public class IsProvidedEventPlayerChange : USerializableCondition
{
    protected TM_EventProvider m_EventProvider = null;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        m_EventProvider = aServiceProvider.GetEventProvider();
    }

    public override void End()
    {
        m_EventProvider = null;
    }

    public override bool IsSatisfied()
    {
        return m_EventProvider.CurrentEvent is PlayerChange;
    }
}
