/*
 * A state machine that also serves as the service provider for its own states. On initialization
 * it copies every service reference from the provider that starts it, then sets itself as the
 * provider, so nested states and machines receive the same services through it; CleanData drops
 * them again. Update is skipped while the current game's flow is paused. GetState searches this
 * machine and its states, including nested machines, while GetCondition searches this machine's
 * transitions and additional conditions.
 */
using LorvaTor.StateMachine;
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "State Machine/TM_StateMachine")]
[Serializable]
public class TM_StateMachine : SimpleStateMachine, IServiceProvider
{
    [SerializeField]
    private EStateMachine m_StateMachineID = EStateMachine.None;
    public EStateMachine StateMachineID
    {
        get { return m_StateMachineID; }
        set { m_StateMachineID = value; }
    }

    protected RandomGeneratorService _RandomService = null;
    protected TM_EventHistory _EventHistory = null;
    protected TM_EventProvider _EventProvider = null;
    protected SimultaneousTurnBuffer _SimultaneousTurnBuffer = null;
    protected RequestedPlayerService _RequestedPlayerToPlay = null;
    protected StashGameDataService _StashGameDataService = null;
    protected LorvaTor.EltaVio.ServerConnectionHandler _ServerConnectionHandler = null;
    protected OnlineSynchronizationService _OnlineSynchronizationService = null;

    private TM_Game m_Game = null;

    protected override void InitializeData(IServiceProvider aServiceProvider)
    {
        _RandomService = aServiceProvider.GetRandomGeneratorService();
        _EventHistory = aServiceProvider.GetEventHistory();
        _EventProvider = aServiceProvider.GetEventProvider();
        _SimultaneousTurnBuffer = aServiceProvider.GetSimultaneousTurnBuffer();
        _RequestedPlayerToPlay = aServiceProvider.GetRequestedPlayerToPlay();
        _StashGameDataService = aServiceProvider.GetStashGameDataService();
        _ServerConnectionHandler = aServiceProvider.GetServerConnectionHandler();
        _OnlineSynchronizationService = aServiceProvider.GetOnlineSynchronization();
        m_Game = aServiceProvider.GetCurrentGame();

        // This comes after the copies, so the states that receive this machine as their provider
        // find the fields already filled.
        ServiceProvider = this;
    }

    protected override void CleanData()
    {
        base.CleanData();

        _RandomService = null;
        _EventHistory = null;
        _EventProvider = null;
        _SimultaneousTurnBuffer = null;
        _RequestedPlayerToPlay = null;
        _StashGameDataService = null;
        _ServerConnectionHandler = null;
        _OnlineSynchronizationService = null;
        m_Game = null;
    }

    public override void Update()
    {
        if (CannotUpdate())
        {
            return;
        }

        base.Update();
    }

    /// <summary>
    /// With no current game the machine keeps updating. It stops only while a game exists and its
    /// flow is paused, as DisplayPopupState keeps it until OK is pressed.
    /// </summary>
    protected virtual bool CannotUpdate()
    {
        TM_Game currentGame = GetCurrentGame();

        return currentGame != null
            && currentGame.GameFlow.IsPaused;
    } 

    public RandomGeneratorService GetRandomGeneratorService()
    {
        return _RandomService;
    }

    public virtual TM_EventHistory GetEventHistory()
    {
        return _EventHistory;
    }

    public virtual TM_EventProvider GetEventProvider()
    {
        return _EventProvider;
    }

    public virtual SimultaneousTurnBuffer GetSimultaneousTurnBuffer()
    {
        return _SimultaneousTurnBuffer;
    }

    public virtual RequestedPlayerService GetRequestedPlayerToPlay()
    {
        return _RequestedPlayerToPlay;
    }

    public virtual StashGameDataService GetStashGameDataService()
    {
        return _StashGameDataService;
    }

    public TM_Game GetCurrentGame()
    {
        return m_Game;
    }

    public LorvaTor.EltaVio.ServerConnectionHandler GetServerConnectionHandler()
    {
        return _ServerConnectionHandler;
    }

    public OnlineSynchronizationService GetOnlineSynchronization()
    {
        return _OnlineSynchronizationService;
    }

    /// <summary>
    /// Returns the first state of the type, using a predicate that accepts any state.
    /// </summary>
    public virtual TState GetState<TState>()
        where TState : class, IState
    {
        return GetState<TState>(state =>
        {
            return true;
        });
    }

    /// <summary>
    /// A depth-first search: the machine itself is tested first, then each state in list order, and
    /// a nested TM_StateMachine is searched fully before the next sibling. For states [A, M(B), C]
    /// where B and C both match, B is returned; null means no match at any depth.
    /// </summary>
    public virtual TState GetState<TState>(Func<TState, bool> aPredicate)
        where TState : class, IState
    {
        TState result = this as TState;

        if (result != null && aPredicate(result))
        {
            return result;
        }

        for (int i = 0; i < States.Count; ++i)
        {
            USerializableState state = States[i];
            TState tState = state as TState;

            if (tState != null && aPredicate(tState))
            {
                return tState;
            }

            TM_StateMachine stateMachine = state as TM_StateMachine;
            if (stateMachine != null)
            {
                TState tStateInStateMachine = stateMachine.GetState<TState>(aPredicate);
                if (tStateInStateMachine != null)
                {
                    return tStateInStateMachine;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Unlike GetState, this does not descend into nested machines. It checks each transition's
    /// conditions in order, then the additional conditions, and returns the first one of the type,
    /// or null.
    /// </summary>
    public virtual TCondition GetCondition<TCondition>()
        where TCondition : USerializableCondition
    {
        for (int i = 0; i < Transitions.Count; ++i)
        {
            USerializableStateTransition transition = Transitions[i];

            for (int j = 0; j < transition.Conditions.Count; ++j)
            {
                TCondition condition = transition.Conditions[j] as TCondition;

                if (condition != null)
                {
                    return condition;
                }
            }
        }

        for (int k = 0; k < AdditionalConditions.Count; ++k)
        {
            TCondition condition = AdditionalConditions[k] as TCondition;

            if (condition != null)
            {
                return condition;
            }
        }

        return null;
    }
}
