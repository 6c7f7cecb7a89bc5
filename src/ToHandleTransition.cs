/*
 * Routes the provider's current event to the first state in EventHandlerStates whose CanHandle
 * accepts it. The provider is captured in Begin and dropped in End, so the checks only work
 * between those calls. CanTransitionToNextState allows the move only when the base check passes
 * and a handler exists. TransitionToNextState looks the handler up again and sets it as NextState
 * before the base transition.
 */
using System.Collections.Generic;
using LorvaTor.StateMachine;
using UnityEngine;

[System.Serializable]
[CreateAssetMenu( menuName = "State Machine/Transition/ToHandleTransition" )]
public class ToHandleTransition : FromSpecificStateTransition
{
    public List<HandleEventState> EventHandlerStates;
    private TM_EventProvider m_EventProvider;

    public override void Begin( IServiceProvider aServiceProvider )
    {
        base.Begin( aServiceProvider );
        m_EventProvider = aServiceProvider.GetEventProvider();
    }

    public override void End()
    {
        base.End();
        m_EventProvider = null;
    }

    public override bool CanTransitionToNextState( LorvaTor.StateMachine.IState aCurrentState )
    {
        if( !base.CanTransitionToNextState( aCurrentState ) )
            return false;

        HandleEventState nextState = GetNextState( m_EventProvider.CurrentEvent );
        return nextState != null;
    }

    public override void TransitionToNextState( IStateMachine aStateMachine )
    {
        NextState = GetNextState( m_EventProvider.CurrentEvent );
        base.TransitionToNextState( aStateMachine );
    }

    public HandleEventState GetNextState(RentaBex.WelviNor.Plugin.Domain.GameState.IEvent aEventToHandle)
    {
        // List order sets priority: when several states accept the event, the earliest entry wins.
        for(int i = 0; i < EventHandlerStates.Count; i ++)
        {
            HandleEventState state = EventHandlerStates[i];
            if(state.CanHandle(aEventToHandle))
                return state;
        }

        return null;
    }
}
