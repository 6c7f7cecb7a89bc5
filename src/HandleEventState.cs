/*
 * Base for states that each process one kind of game event. The sealed Begin fetches the services,
 * raises StartHandlingGameStateEvent and passes the provider's current event, cast to the handled
 * type, to HandleEvent. The subclass finishes by calling UpdateEventStatus, which clears the
 * event's ToHandle flag, records the event in the history with the current generation and raises
 * GameStateEventHandled. End clears the cached references.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor.StateMachine;
using System;

public abstract class HandleEventState : USerializableState
{
    public abstract bool CanHandle(IEvent aEventToHandle);
}


public abstract class HandleEventState<TEvent> : HandleEventState
    where TEvent : IEvent
{
    /// <summary>
    /// Because these are static members of a generic class, each event type gets its own pair of
    /// events, so a listener hears one kind of event only.
    /// </summary>
    public static event Action<TEvent> StartHandlingGameStateEvent;
    public static event Action<TEvent> GameStateEventHandled;

    protected TM_EventProvider _EventProvider = null;

    private TM_EventHistory m_HandledEventHistory = null;
    protected TM_Game _CurrentGame = null;
    protected TM_GameData _GameData = null;
    protected TM_GameInfo _GameInfo = null;

    public abstract void HandleEvent(TEvent aEventToHandle);

    //  LorvaTor.StateMachine.IState
    public sealed override void Begin(IServiceProvider aServiceProvider)
    {
        InitializeData(aServiceProvider);
        if (StartHandlingGameStateEvent != null)
        {
            StartHandlingGameStateEvent((TEvent)_EventProvider.CurrentEvent);
        }

        HandleEvent((TEvent)_EventProvider.CurrentEvent);
    }

    public override void Update()
    { }

    public sealed override void End()
    {
        CleanData();
    }

    public virtual void InitializeData(IServiceProvider aServiceProvider)
    {
        _EventProvider = aServiceProvider.GetEventProvider();
        _CurrentGame = aServiceProvider.GetCurrentGame();
        m_HandledEventHistory = aServiceProvider.GetEventHistory();
        _GameData = _CurrentGame.GameData;
        _GameInfo = _CurrentGame.GameInfo;
    }

    public virtual void CleanData()
    {
        _EventProvider = null;
        _CurrentGame = null;
        m_HandledEventHistory = null;
        _GameData = null;
        _GameInfo = null;
    }

    public void UpdateEventStatus()
    {
        // Returns without effect when the provider is null, as it is after CleanData, or when the
        // current event is not of this type.
        if (!(_EventProvider?.CurrentEvent is TEvent))
        {
            return;
        }

        _EventProvider.CurrentStatus &= ~TM_EventProvider.EStatus.ToHandle;

        m_HandledEventHistory.RegisterHandledEvent(_EventProvider.CurrentEvent, _GameData.GenerationLevel);

        if (GameStateEventHandled != null)
        {
            GameStateEventHandled((TEvent)_EventProvider.CurrentEvent);
        }
    }

    public sealed override bool CanHandle(IEvent aEventToHandle)
    {
        return aEventToHandle is TEvent;
    }
}
