using System.Collections.Generic;
using System.Linq;
using LorvaTor.EltaVio;
using TerraformingMarsProto;

namespace RentaBex.WelviNor.Plugin.Domain.GameState
{
    /// <summary>
    /// The game state of one game: its saved events (Base), a summary for the game lists, and the
    /// index of the next saved event to handle.
    /// </summary>
    public class GameState
    {
        #region Properties
        public GameStateBase Base { get; set; }

        public StateSummary StateSummary { get; set; }

        /// <summary>
        /// Index in Base.Events of the next event to handle; events before it are handled.
        /// </summary>
        public int CurrentEventIndex { get; set; }

        public GameInfo GameInfo { get; private set; }
        #endregion

        public GameState(GameInfo aGameInfo)
        {
            GameInfo = aGameInfo;
            Base = new GameStateBase();
            StateSummary = TerraformingMarsProtoExtensions.GenerateDefaultStateSummary();
            CurrentEventIndex = 0;
        }

        public void SetGameInfo(GameInfo aGameInfo)
        {
            GameInfo = aGameInfo;
        }

        #region Events
        /// <summary>
        /// Appends the event to the saved ones; it is handled when CurrentEventIndex reaches it.
        /// The event itself is kept, so what its handling adds to it is saved too.
        /// </summary>
        public void SaveEvent(IEvent aEvent)
        {
            Base.Events.Add(aEvent);
        }

        /// <summary>
        /// The next saved event to handle, without moving the index; null when none is left.
        /// </summary>
        public IEvent GetNextEvent()
        {
            if (CurrentEventIndex < 0 || CurrentEventIndex >= Base.Events.Count)
            {
                return null;
            }
            return Base.Events[CurrentEventIndex];
        }

        public int GetWaitingEventCount()
        {
            return CurrentEventIndex < Base.Events.Count ? Base.Events.Count - CurrentEventIndex : 0;
        }

        public bool HasPendingEvent()
        {
            return GetWaitingEventCount() > 0;
        }

        public void ForceSetCurrentEventIndex(int aEventIndex)
        {
            CurrentEventIndex = aEventIndex;
        }

        public int GetEventCount<TEvent>() where TEvent : IEvent
        {
            return Base.Events.Count(evt => evt is TEvent);
        }

        /// <summary>
        /// The last saved event of type TEvent, or default when there is none.
        /// </summary>
        public TEvent GetLastEvent<TEvent>() where TEvent : IEvent
        {
            for (int i = Base.Events.Count - 1; i >= 0; i--)
            {
                if (Base.Events[i] is TEvent)
                {
                    return (TEvent)Base.Events[i];
                }
            }
            return default(TEvent);
        }
        #endregion

        #region Players
        public void SetStartingPlayerOrder(List<int> aPlayerOrder)
        {
            Base.NextPlayers = new List<int>(aPlayerOrder);
        }

        /// <summary>
        /// Turns NextPlayers round so that aFirstPlayerID comes first, keeping the order of the
        /// others; unchanged when that player is not in the list.
        /// </summary>
        public void CyclePlayers(int aFirstPlayerID)
        {
            List<int> nextPlayers = Base.NextPlayers;
            int firstIndex = nextPlayers.IndexOf(aFirstPlayerID);
            if (firstIndex <= 0)
            {
                return;
            }
            Base.NextPlayers = nextPlayers.Skip(firstIndex).Concat(nextPlayers.Take(firstIndex)).ToList();
        }
        #endregion
    }
}
