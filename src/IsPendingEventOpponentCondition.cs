/*
 * Condition met when the game state has a next event and that event belongs to a player other than
 * the local one; with no next event it is not met.
 */
using LorvaTor.StateMachine;
using System;

public class IsPendingEventOpponentCondition : USerializableCondition
{
    private TM_GameInfo m_GameInfo;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        m_GameInfo = aServiceProvider.GetCurrentGame().GameInfo;
    }

    public override void End()
    {
        m_GameInfo = null;
    }

    public override bool IsSatisfied()
    {
        RentaBex.WelviNor.Plugin.Domain.GameState.IEvent nextEvent = m_GameInfo.GameState.GetNextEvent();

        return nextEvent != null && nextEvent.PlayerLocalID != m_GameInfo.GetMyPlayerLocalId();
    }
}
