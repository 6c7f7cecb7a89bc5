/*
 * Satisfied when any event of the given type in the current generation's history passes
 * IsEventValid, which by default only requires it to come from the local player. Begin caches the
 * history, the game data and the local player ID; subclasses read the last two through the
 * protected fields.
 */
using System.Collections.Generic;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor.StateMachine;


public abstract class HasLocalPlayerPlayed<TEvent> : USerializableCondition where TEvent : IEvent
{
    private TM_EventHistory m_EventHistory;
    protected TM_GameData _GameData;
    protected int _MyPlayerID;


    public override void Begin(IServiceProvider aServiceProvider)
    {
        m_EventHistory = aServiceProvider.GetEventHistory();
        var game = aServiceProvider.GetCurrentGame();
        _GameData = game.GameData;
        _MyPlayerID = game.GameInfo.GetMyPlayerLocalId();
    }

    public override void End()
    {
        m_EventHistory = null;
        _GameData = null;
        _MyPlayerID = 0;
    }

    public override bool IsSatisfied()
    {
        // GenerationLevel is read at each check rather than in Begin, so a change of generation is
        // picked up.
        List<TEvent> eventsFromCurrentGeneration = m_EventHistory.GetGenerationEventHistory<TEvent>(_GameData.GenerationLevel);
        for (int gameEventIndex = 0; gameEventIndex < eventsFromCurrentGeneration.Count; gameEventIndex ++)
        {
            TEvent gameEvent = eventsFromCurrentGeneration[gameEventIndex];
            // Stops at the first valid event; an empty list gives false.
            if (IsEventValid(gameEvent))
            {
                return true;
            }
        }

        return false;
    }

    protected virtual bool IsEventValid(TEvent aEvent)
    {
        return aEvent.PlayerLocalID == _MyPlayerID;
    }
}
