/*
 * Records game-state events with Requested and Handled flags and groups them into generations by
 * index ranges. RegisterRequestedEvent always appends a new entry. RegisterHandledEvent first
 * looks for a matching earlier entry and marks it handled, and it appends only when none matches.
 * Both record the history length as the end of the given generation, so each generation spans from
 * the previous generation's end up to its own end. The queries read one generation by status or by
 * runtime type, or search the whole history for one event.
 */
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor;

public class TM_EventHistory
{
  #region Nested type: EventHistoryStatus

  /// <summary>
  /// Flags combine, so one entry can be both Requested and Handled once a handled event matches an
  /// earlier request.
  /// </summary>
  [System.Flags]
  public enum EStatus
  {
    None = 0,
    Requested = 1 << 0,
    Handled = 1 << 1
  }

  class EventHistoryStatus
  {
    public IEvent GameStateEvent;
    public EStatus Status;

    public EventHistoryStatus(IEvent aGameStateEvent, EStatus aStatus)
    {
      GameStateEvent = aGameStateEvent;
      Status = aStatus;
    }

    /// <summary>
    /// Two events match when Time, PlayerLocalID and ProxyPlayerLocalID are equal, not when they
    /// are the same object.
    /// </summary>
    public static bool operator ==(EventHistoryStatus aEventStatus, IEvent aEvent)
    {
      return aEventStatus.GameStateEvent.Time == aEvent.Time &&
             aEventStatus.GameStateEvent.PlayerLocalID == aEvent.PlayerLocalID &&
             aEventStatus.GameStateEvent.ProxyPlayerLocalID == aEvent.ProxyPlayerLocalID;
    }

    public static bool operator !=(EventHistoryStatus aEventStatus, IEvent aEvent)
    {
      return aEventStatus.GameStateEvent.Time != aEvent.Time ||
             aEventStatus.GameStateEvent.PlayerLocalID != aEvent.PlayerLocalID ||
             aEventStatus.GameStateEvent.ProxyPlayerLocalID != aEvent.ProxyPlayerLocalID;
    }

    public static bool operator ==(IEvent aEvent, EventHistoryStatus aEventStatus)
    {
      return aEventStatus == aEvent;
    }

    public static bool operator !=(IEvent aEvent, EventHistoryStatus aEventStatus)
    {
      return aEventStatus != aEvent;
    }
  }

  #endregion

  /// <summary>
  /// Maps a generation number to the history count after its latest registration, which is the
  /// exclusive end index of that generation's events.
  /// </summary>
  Dictionary<int, int> HistoryLastIndexPerGenerations = new Dictionary<int, int>();
  List<EventHistoryStatus> m_EventHistory = new List<EventHistoryStatus>();

  public void Reset()
  {
    HistoryLastIndexPerGenerations.Clear();
    m_EventHistory.Clear();
  }

  public void RegisterHandledEvent(IEvent aGameStateEvent, int aGenerationNumber)
  {
    bool lIsNewEvent = true;

    // Scans from the newest entry backward and stops at the first match.
    for (int i = m_EventHistory.Count - 1; i >= 0 && lIsNewEvent; i--)
    {
      EventHistoryStatus tmpEventStatus = m_EventHistory[i];
      if (aGameStateEvent == tmpEventStatus)
      {
        // Stores the newer event instance and adds Handled while keeping any Requested flag.
        tmpEventStatus.GameStateEvent = aGameStateEvent;
        tmpEventStatus.Status |= EStatus.Handled;

        lIsNewEvent = false;
      }
    }

    if (lIsNewEvent)
    {
      EventHistoryStatus tmpHandledEvent = new EventHistoryStatus(aGameStateEvent, EStatus.Handled);
      m_EventHistory.Add(tmpHandledEvent);
    }

    // Set even when an existing entry was updated, so this generation's end moves to the current
    // count.
    HistoryLastIndexPerGenerations[aGenerationNumber] = m_EventHistory.Count;
  }

  public void RegisterRequestedEvent(IEvent aGameStateEvent, int aGenerationNumber)
  {
    // There is no duplicate check: each request adds its own entry.
    EventHistoryStatus tmpRequestedEvent = new EventHistoryStatus(aGameStateEvent, EStatus.Requested);
    m_EventHistory.Add(tmpRequestedEvent);

    HistoryLastIndexPerGenerations[aGenerationNumber] = m_EventHistory.Count;
  }

  #region Generation events
  public List<IEvent> GetGenerationEventHistory(int aGenerationNumber, EStatus aStatus)
  {
    if (m_EventHistory.Count <= 0)
    {
      return new List<IEvent>();
    }

    // Example: if generation 1 ended at 3 and generation 2 at 7, generation 2 reads indices 3 to
    // 6. If there is no entry for the previous generation, reading starts at 0.
    int lGenerationPrevious = aGenerationNumber - 1;
    int lEventStart = HistoryLastIndexPerGenerations.ContainsKey(lGenerationPrevious) ? HistoryLastIndexPerGenerations[lGenerationPrevious] : 0;
    // The dictionary indexer throws KeyNotFoundException if nothing was ever registered under this
    // generation.
    int lEventEnd = HistoryLastIndexPerGenerations[aGenerationNumber];

    var tmpEvents = new List<IEvent>(lEventEnd - lEventStart);
    for (int i = lEventStart; i < lEventEnd; i++)
    {
      EventHistoryStatus tmpEventStatus = m_EventHistory[i];

      // Entries are kept according to the HasFlags test against aStatus.
      if (tmpEventStatus.Status.HasFlags(aStatus))
      {
        tmpEvents.Add(tmpEventStatus.GameStateEvent);
      }
    }

    return tmpEvents;
  }

  public List<TEvent> GetGenerationEventHistory<TEvent>(int aGenerationNumber)
    where TEvent : IEvent
  {
    if (m_EventHistory.Count <= 0)
    {
      return new List<TEvent>();
    }

    int lGenerationPrevious = aGenerationNumber - 1;
    int lEventStart = HistoryLastIndexPerGenerations.ContainsKey(lGenerationPrevious) ? HistoryLastIndexPerGenerations[lGenerationPrevious] : 0;
    int lEventEnd = HistoryLastIndexPerGenerations[aGenerationNumber];

    var tmpEvents = new List<TEvent>(lEventEnd - lEventStart);
    for (int i = lEventStart; i < lEventEnd; i++)
    {
      var tmpEvent = m_EventHistory[i].GameStateEvent;
      // Filters by runtime type only; the status flags are ignored here.
      if (tmpEvent is TEvent)
      {
        tmpEvents.Add((TEvent) tmpEvent);
      }
    }

    return tmpEvents;
  }
  #endregion

  public bool HasEventWithStatus(IEvent aEventToCheck, EStatus aStatus)
  {
    // Searches the whole history, not one generation, from the oldest entry.
    for (int i = 0; i < m_EventHistory.Count; i++)
    {
      EventHistoryStatus tmpEventStatus = m_EventHistory[i];

      if (tmpEventStatus == aEventToCheck && tmpEventStatus.Status.HasFlags(aStatus))
      {
        return true;
      }
    }

    return false;
  }
}
