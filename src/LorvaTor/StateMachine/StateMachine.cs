namespace LorvaTor.StateMachine
{
    /// <summary>
    /// StateMachine
    /// </summary>
    public interface IStateMachine : IState
    {
        /// <summary>
        /// Current State
        /// </summary>
        IState CurrentState { get; set; }

        /// <summary>
        /// Check whether the state machine is started.
        /// </summary>
        /// <returns>True if the machine is started</returns>
        bool IsStarted();
    }

    /// <summary>
    /// Condition
    /// </summary>
    public interface ICondition : IServiceUser
    {
        /// <summary>
        /// Check the condition
        /// </summary>
        /// <returns>True if condition is satisfied</returns>
        bool IsSatisfied ();
    }

    /// <summary>
    /// State
    /// </summary>
    public interface IState : IServiceUser
    {
        /// <summary>
        /// Update State
        /// </summary>
        void Update();
    }

    /// <summary>
    /// State Transition Managing Step
    /// </summary>
    public interface IStateTransition : IServiceUser
    {
        /// <summary>
        /// Check if the transition can be effected
        /// </summary>
        /// <param name="aCurrentState"></param>
        /// <returns></returns>
        bool CanTransitionToNextState(IState aCurrentState);

        /// <summary>
        /// Transition to a new State
        /// </summary>
        /// <param name="aStateMachine">State Machine object in charge of the state transition</param>
        void TransitionToNextState(IStateMachine aStateMachine);
    }
}
