/*
 * Narrows the pending event check to events for this client: scanning from the current event
 * index, it returns true at the first player change or the first event sent by the local player.
 */
using System.Collections.Generic;

using RentaBex.WelviNor.Plugin.Domain.GameState;
using RentaBex.WelviNor.Game.Domain.GameState.Events;

using LorvaTor;


public class HasPendingOnlineActionCondition : HasPendingEventCondition
{
    private int m_MyPlayerID;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        base.Begin(aServiceProvider);
        m_MyPlayerID = _GameInfo.GetMyPlayerLocalId();
    }

    public override void End()
    {
        base.End();
        m_MyPlayerID = 0;
    }

    public override bool IsSatisfied()
    {
        List<IEvent> events = _GameInfo.GameState.Base.Events;
        // Earlier events are skipped; if the index is at or past the end, the loop does not run
        // and the result is false.
        for (int eventIndex = _GameInfo.GameState.CurrentEventIndex; eventIndex < events.Count; eventIndex ++)
        {
            IEvent gameEvent = events[eventIndex];
            if (gameEvent is PlayerChange) 
            {
                return true;
            }
            else if (gameEvent.PlayerLocalID == m_MyPlayerID)
            {
                return true;
            }
        }

        return false;
    }
}
