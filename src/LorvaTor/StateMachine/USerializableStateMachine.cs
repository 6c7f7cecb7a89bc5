/*
 * Base for state machines that are themselves states, so one machine can sit inside another.
 */
using System;

namespace LorvaTor.StateMachine
{
    [Serializable]
    public abstract class USerializableStateMachine : USerializableState, IStateMachine
    {
        public abstract IState CurrentState { get; set; }
        public abstract bool IsStarted();
    }
}
