/*
 * Base for conditions that wait for a complete player input: satisfied when the event provider's
 * current event is of type TInput and IsEventValid accepts it. Begin and End are sealed and
 * forward to InitializeData and CleanData, which subclasses extend by calling the base first.
 */
using System;
using RentaBex.WelviNor.Plugin.Domain.GameState;

using StateMachine = LorvaTor.StateMachine;


public abstract class InputDoneCondition<TInput> : StateMachine.USerializableCondition
where TInput : IEvent
{
    protected TM_EventProvider _EventProvider;

    public sealed override void Begin(IServiceProvider aServiceProvider)
    {
        InitializeData(aServiceProvider);
    }

    public sealed override void End()
    {
        CleanData();
    }

    public override bool IsSatisfied()
    {
        return _EventProvider.CurrentEvent is TInput && IsEventValid((TInput)_EventProvider.CurrentEvent);
    }

    protected virtual void InitializeData(IServiceProvider aServiceProvider)
    {
        _EventProvider = aServiceProvider.GetEventProvider();
    }

    protected virtual void CleanData()
    {
        _EventProvider = null;
    }

    public virtual bool IsEventValid(TInput aInput)
    {
        // Rejects the event if either the player or the proxy player local ID is -1.
        return -1 != aInput.PlayerLocalID && -1 != aInput.ProxyPlayerLocalID;
    }
}
