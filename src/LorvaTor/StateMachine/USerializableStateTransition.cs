/*
 * Base for transition assets, holding the conditions to check, the state to move to and the states
 * the transition may leave from.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor.StateMachine
{
    [Serializable]
    public abstract class USerializableStateTransition : ScriptableObject, IStateTransition
    {
        public List<USerializableCondition>  Conditions = new List<USerializableCondition>();

        public USerializableState NextState;

        /// <summary>
        /// SimpleStateTransition ignores this list; FromSpecificStateTransition requires the
        /// current state to be in it.
        /// </summary>
        public List<USerializableState> AllowedPreviousStates = new List<USerializableState>();

        public abstract void Begin(IServiceProvider aServiceProvider);
        public abstract void End();
        public abstract bool CanTransitionToNextState(IState aCurrentState);
        public abstract void TransitionToNextState(IStateMachine aStateMachine);
    }
}
