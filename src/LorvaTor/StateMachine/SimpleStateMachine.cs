/*
 * Asset-based state machine that runs a list of states and switches between them through an
 * ordered list of transitions. Begin stores the service provider, starts the transitions and extra
 * conditions, then enters the first state. Each Update checks transitions before updating the
 * current state, so a state entered this frame gets its first Update at once. Every state change
 * goes through CurrentState, which ends the old state, begins the new one with the stored provider
 * and announces the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorsaNix.Utils;
using LorvaTor.Events;
using UnityEngine;

namespace LorvaTor.StateMachine
{
    [Serializable]
    public class SimpleStateMachine : USerializableStateMachine
    {
        #region Public Properties

        public List<USerializableState> States = new List<USerializableState>();
        public List<USerializableStateTransition> Transitions = new List<USerializableStateTransition>();
        public List<USerializableCondition> AdditionalConditions = new List<USerializableCondition>();

        public IState StartState
        {
            // Null when States is null or empty; the machine then runs with no current state,
            // though transitions are still checked.
            get { return States?.FirstOrDefault(); }
        }

        public override IState CurrentState
        {
            get { return m_CurrentState; }
            set
            {
                // Assigning the current state again does not restart it.
                if (value == m_CurrentState)
                    return;

                if (m_CurrentState != null)
                    m_CurrentState.End();

                m_CurrentState = value;

                if (m_CurrentState != null)
                {
                    AsmoLogger.Info("State machine", string.Format("{0} enters {1} state.", name, m_CurrentState), null);

                    // Relies on ServiceProvider having been set by InitializeData first.
                    m_CurrentState.Begin(ServiceProvider);
                }

                // Raised on every change, including a change to null.
                if (m_CurrentStateChangedEvent != null)
                    m_CurrentStateChangedEvent.Invoke(this);

                GameFlow.OnStateChanged();
            }
        }

        public IServiceProvider ServiceProvider { get; protected set; }

        #endregion

        #region Private Members

        private IState m_CurrentState;

        [SerializeField]
        [Tooltip("Event to raise when the current state changed.")]
        public UnitySenderEvent m_CurrentStateChangedEvent;

        /// <summary>
        /// Not serialized, so a loaded asset always starts out as not started.
        /// </summary>
        [NonSerialized]
        private bool m_IsStarted;

        #endregion

        #region Unity Methods

        private void OnDisable()
        {
            CleanData();
        }

        #endregion

        #region IStateMachine

        public sealed override void Begin(IServiceProvider aServiceProvider)
        {
            if (IsStarted())
                return;

            InitializeData(aServiceProvider);

            BeginState(aServiceProvider);

            BeginSubComponents();

            // Assigned before m_IsStarted is set, so IsStarted is still false while the start
            // state's Begin runs.
            CurrentState = StartState;

            m_IsStarted = true;
        }

        public override void Update()
        {
            if (!IsStarted())
                return;

            TryToTransition();

            if (CurrentState != null)
                CurrentState.Update();
        }

        public sealed override void End()
        {
            if (!IsStarted())
                return;

            // Cleared first so that Update does nothing while the machine is shutting down.
            m_IsStarted = false;
            // Ends the current state through the setter, which also raises the change event.
            CurrentState = null;

            EndSubComponents();
            EndState();

            CleanData();
        }

        public override bool IsStarted()
        {
            return m_IsStarted;
        }

        #endregion

        #region Internal API

        protected virtual bool TryToTransition()
        {
            // List order sets priority: only the first transition whose check passes fires, so at
            // most one fires per Update.
            for (int i = 0; i != Transitions.Count; ++i)
            {
                USerializableStateTransition transition = Transitions[i];

                if (!transition.CanTransitionToNextState(CurrentState))
                    continue;

                transition.TransitionToNextState(this);

                return true;
            }

            return false;
        }

        #endregion

        #region Internal Lifecycle Overrides

        protected virtual void InitializeData(IServiceProvider aServiceProvider)
        {
            ServiceProvider = aServiceProvider;
        }

        /// <summary>
        /// Also runs from OnDisable; it ends the sub-components and drops the provider without
        /// changing m_IsStarted or the current state.
        /// </summary>
        protected virtual void CleanData()
        {
            EndSubComponents();

            ServiceProvider = null;
        }

        protected virtual void BeginState(IServiceProvider aServiceProvider)
        {
        }

        protected virtual void EndState()
        {
        }

        protected virtual void BeginSubComponents()
        {
            // Transitions begin before AdditionalConditions; EndSubComponents ends them in the
            // reverse order.
            for (int i = 0; i != Transitions.Count; ++i)
            {
                Transitions[i].Begin(ServiceProvider);
            }

            for (int i = 0; i != AdditionalConditions.Count; ++i)
            {
                AdditionalConditions[i].Begin(ServiceProvider);
            }
        }

        protected virtual void EndSubComponents()
        {
            for (int i = 0; i != AdditionalConditions.Count; ++i)
            {
                AdditionalConditions[i].End();
            }

            for (int i = 0; i != Transitions.Count; ++i)
            {
                Transitions[i].End();
            }
        }

        #endregion
    }
}
