/*
 * Satisfied when the event provider's current event is of the chosen type and the subclass's
 * IsEndTurnEvent accepts it. ActionEndTurnEventCondition is the game action version, which accepts
 * action type 1.
 */
using System;
using LorvaTor;

using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;

using StateMachine = LorvaTor.StateMachine;

using UnityEngine;


[Serializable]
[CreateAssetMenu(menuName = "State Machine/Condition/ActionEndTurnEventCondition")]
public class ActionEndTurnEventCondition : EndTurnEventCondition<GameActionEvent>
{
    public override bool IsEndTurnEvent(GameActionEvent aInput)
    {
        return aInput.ActionType == 1;
    }
}

public abstract class EndTurnEventCondition<TEvent> : StateMachine.USerializableCondition where TEvent : IEvent
{
    protected TM_EventProvider _EventProvider;

    public abstract bool IsEndTurnEvent(TEvent aInput);

    public override void Begin(IServiceProvider aServiceProvider)
    {
        _EventProvider = aServiceProvider.GetEventProvider();
    }

    public override void End()
    {
        _EventProvider = null;
    }

    public override bool IsSatisfied()
    {
        var currentEvent = _EventProvider.CurrentEvent;
        // The type test guards the cast; any other event type, or a null current event, gives
        // false.
        return currentEvent is TEvent && IsEndTurnEvent((TEvent)currentEvent);
    }
}
