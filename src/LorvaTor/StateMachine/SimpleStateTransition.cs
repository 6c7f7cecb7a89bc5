/*
 * Transitions that move a state machine to NextState once all their conditions hold. The base
 * version ignores the current state. FromSpecificStateTransition adds a gate so that it fires only
 * from one of its AllowedPreviousStates.
 */
using System;
using UnityEngine;

namespace LorvaTor.StateMachine
{
    [Serializable]
    [CreateAssetMenu(menuName = "State Machine/FromSpecificStateTransition")]
    public class FromSpecificStateTransition : SimpleStateTransition
    {
        public override bool CanTransitionToNextState(IState aCurrentState)
        {
            bool stateAllowed = true;
            for (int i = 0; i < AllowedPreviousStates.Count && stateAllowed; i++)
            {
                // stateAllowed becomes false once the current state is found in the list, so
                // staying true means it was not found. With AllowedPreviousStates [Idle], Idle
                // goes on to the condition check and any other state is refused; an empty list
                // refuses every state.
                if (AllowedPreviousStates[i] == aCurrentState)
                    stateAllowed = false;
            }

            if (stateAllowed)
                return false;

            return base.CanTransitionToNextState(aCurrentState);
        }
    }

    [Serializable]
    public class SimpleStateTransition : USerializableStateTransition
    {
        public override void Begin(IServiceProvider aServiceProvider)
        {
            for (int i = 0; i != Conditions.Count; ++i)
            {
                Conditions[i].Begin(aServiceProvider);
            }
        }

        public override void End()
        {
            for (int i = 0; i != Conditions.Count; ++i)
            {
                Conditions[i].End();
            }
        }

        public override bool CanTransitionToNextState(IState aCurrentState)
        {
            for (int i = 0; i != Conditions.Count; ++i)
            {
                if (!Conditions[i].IsSatisfied())
                {
                    return false;
                }
            }

            // With no conditions, the transition can always fire.
            return true;
        }

        public override void TransitionToNextState(IStateMachine aStateMachine)
        {
            // On SimpleStateMachine, this setter ends the old state and begins NextState.
            aStateMachine.CurrentState = NextState;
        }
    }
}
