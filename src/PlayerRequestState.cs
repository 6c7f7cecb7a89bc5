/*
 * Base class for states that name a player. On begin, the subclass's ID is written into the shared
 * requested-player service, and on end it is reset to -1.
 */
using System;
using LorvaTor;

public abstract class PlayerRequestState : TM_StateMachine
{
    /// <summary>
    /// Cached in InitializeData so that EndState can reset it without a service provider; it must
    /// be filled before EndState runs.
    /// </summary>
    private RequestedPlayerService m_RequestedPlayerService;

    public abstract int GetRequestedPlayerID (IServiceProvider aServiceProvider);

    protected override void InitializeData (IServiceProvider aServiceProvider)
    {
        base.InitializeData (aServiceProvider);
        m_RequestedPlayerService = aServiceProvider.GetRequestedPlayerToPlay ();
    }

    protected override void CleanData ()
    {
        base.CleanData ();
        m_RequestedPlayerService = null;
    }

    protected override void BeginState (IServiceProvider aServiceProvider)
    {
        base.BeginState (aServiceProvider);
        aServiceProvider.GetRequestedPlayerToPlay ().PlayerID = GetRequestedPlayerID(aServiceProvider);
    }

    protected override void EndState ()
    {
        base.EndState ();
        m_RequestedPlayerService.PlayerID = -1;
    }
}
