/*
 * Allows leaving the player-colour setup only when the base check passes on the current state.
 */
using System;
using LorvaTor.StateMachine;
using UnityEngine;

[System.Serializable]
[CreateAssetMenu( menuName = "State Machine/Transition/EndPlayerColorOrderTransition" )]
public class EndPlayerColorOrderTransition : FromSpecificStateTransition
{
    public override bool CanTransitionToNextState( LorvaTor.StateMachine.IState aCurrentState )
    {
        if( !base.CanTransitionToNextState( aCurrentState ) )
            return false;

        // The as cast yields null for any other state type, which blocks the transition instead of
        // throwing.
        InitPlayerColorsState initState = aCurrentState as InitPlayerColorsState;

        return initState != null && initState.IsFinished;
    }
}
