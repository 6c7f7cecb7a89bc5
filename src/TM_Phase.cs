/*
 * Game-phase state machine that raises the static PhaseStart after the base begin logic and
 * PhaseEnd after the base end logic, passing itself to both.
 */
using System;
using LorvaTor;

[Serializable]
public class TM_Phase : TM_StateMachine
{
    public static event Action<TM_Phase> PhaseStart;
    public static event Action<TM_Phase> PhaseEnd;

    protected override void BeginState( IServiceProvider aServiceProvider )
    {
        base.BeginState( aServiceProvider );

        if( PhaseStart != null)
            PhaseStart(this);
    }

    protected override void EndState()
    {
        base.EndState();

        if( PhaseEnd != null )
            PhaseEnd( this );
    }
}
