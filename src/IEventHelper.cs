/*
 * Visits a tree of game action events depth first: each event is passed to the action before its
 * sub-events, then before its triggered passive effects. An empty list does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;

public static class IEventHelper
{
    /// <summary>
    /// Calls the action on every GameActionEvent of the list and on all of their sub-events.
    /// Stops at the first event that is not a GameActionEvent.
    /// </summary>
    public static void ForEachGameActionEventRecursive(this IEnumerable<IEvent> events, Action<GameActionEvent> action)
    {
        int eventCount = events.Count();
        for (int i = 0; i < eventCount; ++i)
        {
            GameActionEvent gameActionEvent = events.ElementAt(i) as GameActionEvent;
            if (gameActionEvent == null)
            {
                // Returns rather than skipping, so events after the first non-GameActionEvent are
                // never visited.
                return;
            }

            ForEachGameActionEventRecursive(gameActionEvent, action);
        }
    }

    public static void ForEachGameActionEventRecursive(IEnumerable<GameActionEvent> events, Action<GameActionEvent> action)
    {
        int eventCount = events.Count();
        for (int i = 0; i < eventCount; ++i)
        {
            ForEachGameActionEventRecursive(events.ElementAt(i), action);
        }
    }

    public static void ForEachGameActionEventRecursive(this GameActionEvent gameActionEvent, Action<GameActionEvent> action)
    {
        action.Invoke(gameActionEvent);
        // The casts pick the GameActionEvent overload, which visits every item without the
        // stop-on-other-type rule; sub-events are always walked before passive effects.
        ForEachGameActionEventRecursive((IEnumerable<GameActionEvent>)gameActionEvent.SubActionEvents, action);
        ForEachGameActionEventRecursive((IEnumerable<GameActionEvent>)gameActionEvent.PassiveEffectsTriggered, action);
    }
}
