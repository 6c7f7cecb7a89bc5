/*
 * Base class for states that ask a player for one event of type TInput. On entry it places a
 * default input in the event provider marked ToInput and desynchronizes online sync. It then
 * clears cached player action values, lets the subclass prompt through RequestInput and raises
 * InputRequested. On exit, if the provider's status still has ToInput and its event is a TInput,
 * HandleCompletedInput runs. That method clears the flag, records the event in this generation's
 * history and raises PlayerInputSent.
 */
using System;
using LorvaTor;
using RentaBex.WelviNor.Plugin.Domain.GameState;

[System.Serializable]
public abstract class RequestInputState<TInput> : TM_StateMachine where TInput : RentaBex.WelviNor.Plugin.Domain.GameState.IEvent
{
    /// <summary>
    /// Because these events are static in a generic class, each exists once per TInput. All states
    /// sharing a TInput share the same event, and states with different TInput do not.
    /// </summary>
    public static event Action<InputRequestedArgs> InputRequested;
    public static event Action<TInput> PlayerInputSent;

    protected TM_GameInfo CurrentGameInfo => GetCurrentGame().GameInfo;
    protected TM_GameData CurrentGameData => GetCurrentGame().GameData;

    protected override void BeginState( IServiceProvider aServiceProvider )
    {
        base.BeginState( aServiceProvider );

        int playerID = _RequestedPlayerToPlay.PlayerID;
        int proxyPlayerID = CurrentGameInfo.GetMyPlayerLocalId();
        TInput defaultInput = GetDefaultInput( playerID, proxyPlayerID );

        _EventProvider.SetCurrentProvidedEvent( defaultInput, TM_EventProvider.EStatus.ToInput );
        _OnlineSynchronizationService.Desynchronize();

        GetCurrentGame().ResetAllPlayerActionCachedValues();

        RequestInput();

        if( InputRequested != null )
        {
            InputRequestedArgs inputRequestedArgs = new InputRequestedArgs() {
                PlayerID = playerID
            };
            InputRequested( inputRequestedArgs );
        }
    }

    protected override void EndState()
    {
        base.EndState();

        bool hasInputBeenProvided = _EventProvider.CurrentStatus.HasFlags( TM_EventProvider.EStatus.ToInput );
        if( hasInputBeenProvided && _EventProvider.CurrentEvent is TInput )
            HandleCompletedInput( (TInput)_EventProvider.CurrentEvent );
    }

    protected virtual void HandleCompletedInput( TInput aInput )
    {
        _EventProvider.CurrentStatus &= ~TM_EventProvider.EStatus.ToInput;
        _EventHistory.RegisterRequestedEvent( aInput , CurrentGameData.GenerationLevel );

        if( PlayerInputSent != null )
            PlayerInputSent( aInput );
    }

    public abstract TInput GetDefaultInput( int aPlayerID, int aProxyPlayerID );
    public abstract void RequestInput();
}
