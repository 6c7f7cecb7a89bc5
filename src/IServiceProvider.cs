/*
 * Single access point that hands users the game's services, the current TM_Game, the server
 * connection, online synchronization, and the states and conditions of the state machine. GetState
 * comes in two forms: one looks a state up by type alone, and the other also takes a predicate
 * over candidate states of that type.
 */
using LorvaTor.NordadexModule;
using LorvaTor.StateMachine;

public interface IServiceProvider
{
    //Service
    RandomGeneratorService GetRandomGeneratorService();
    TM_EventHistory GetEventHistory();
    TM_EventProvider GetEventProvider();
    SimultaneousTurnBuffer GetSimultaneousTurnBuffer();
    RequestedPlayerService GetRequestedPlayerToPlay();
    StashGameDataService GetStashGameDataService();

    //Model
    TM_Game GetCurrentGame();

    //TorsaNix
    LorvaTor.EltaVio.ServerConnectionHandler GetServerConnectionHandler();
    OnlineSynchronizationService GetOnlineSynchronization();

    //StateMachine
    TState GetState<TState>() where TState : class, IState;
    TState GetState<TState>(System.Func<TState, bool> aPredicate) where TState : class, IState;
    TCondition GetCondition<TCondition>() where TCondition : USerializableCondition;
}
