/*
 * Models one match participant: it holds an optional com.zenmerix.Player, an agent, a presence
 * state that raises an event only when it actually changes, and a game clock counted down each
 * frame. Name comes from the attached com.zenmerix.Player when there is one, otherwise from a
 * locally stored string. IsMe checks whether the game is online before comparing ids, so offline
 * every player counts as local. A static formatter turns the clock's remaining milliseconds into
 * short text in several layouts.
 */
using System;
using System.Collections.Generic;
using static TorsaNix.Network.ScalableServer.GameWorkflow;
using com.zenmerix.@async;
using LorvaTor.NordadexModule;

namespace LorvaTor.EltaVio
{
    public class Player
    {
        #region PROPERTIES

        private BaseAgent		m_Agent;

        private com.zenmerix.Player m_DowPlayer;
        private Presence		m_Presence;
        private string			m_Name;
        
        public event Action OnPresenceChanged;
        
        public BaseAgent Agent
        {
            get { return m_Agent; }
            set
            {
                m_Agent = value;

                // Assigning an AiAgent forces the inGame presence, which raises OnPresenceChanged
                // if the presence was different.
                if (m_Agent is AiAgent)
                    Presence = Presence.inGame;
            }
        }

	    public com.zenmerix.Player DowPlayer
	    {
		    get { return m_DowPlayer; }
		    set { m_DowPlayer = value; }
	    }

        public Presence Presence
        {
            get { return m_Presence; }
            set
            {
                // Assigning the current value returns early, so subscribers hear only real
                // changes.
                if (m_Presence == value)
                    return;
                
                m_Presence = value;
                OnPresenceChanged?.Invoke();
            }
        }

        public string Name
        {
            // An attached DowPlayer always wins, so ChangeName only shows when DowPlayer is null.
            get => DowPlayer != null ? DowPlayer.Name : m_Name; 
            private set => m_Name = value;
        }
        
        public void ChangeName(string aName) { Name = aName; }
        
        public GameClock Clock { get; set; }
        
        #endregion
        
        #region METHODS

        public Player(com.zenmerix.Player aPlayer, Presence aPlayerPresence, string aName = "")
        {
            Name = aName;
            DowPlayer = aPlayer;
            // No handler can be subscribed yet inside the constructor, so this assignment only
            // stores the value.
            Presence = aPlayerPresence;
        }
        
	    public void UpdateClock()
	    {
		    if (Clock == null)
			    return;
		    
		    // Unscaled delta seconds become whole milliseconds rounded to nearest, e.g. 0.0167 s
		    // gives 16.7 and then 17 ms.
		    var timePassedSinceLastFrame = Convert.ToInt64(UnityEngine.Time.unscaledDeltaTime * 1000f);
		    Clock.Remaining -= timePassedSinceLastFrame;

		    // Clamped so the remaining time never goes below zero after the last frame.
		    if ( Clock.Remaining < 0)
			    Clock.Remaining = 0;
	    }

        public bool IsMe()
        {
			// The offline check comes before the null check, so offline even a player with no
			// DowPlayer is treated as local.
			if(MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo.IsOnline == false)
				return true;
			
            if (DowPlayer == null)
                return false;

            return MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.WWWId == DowPlayer.WWWId;
        }

	    public string GetClockString(EClockStringType aClockStringType = EClockStringType.HourMinSec)
	    {
		    return GetClockString(Clock, aClockStringType);
	    }

	    public static string GetClockString(GameClock clock, EClockStringType aClockStringType = EClockStringType.HourMinSec)
	    {
		    if (clock == null)
			    return String.Empty;
		    
		    // Remaining is read as milliseconds, e.g. 795845000 ms is 9 days, 5 hours, 4 minutes
		    // and 5 seconds.
		    var ts      = TimeSpan.FromMilliseconds(clock.Remaining);
		    var tsString = string.Empty;
		    var days    = ts.Days;

		    // Any layout without a case returns an empty string.
		    switch (aClockStringType)
		    {
			    case EClockStringType.WeekDayHourMinSecThreeHighest:
			    {
				    // Days are split into weeks and leftover days, e.g. 9 days gives 1 week and 2
				    // days.
				    var weeks   = ts.Days / 7;
				    days        = ts.Days % 7;
				    var hours   = ts.Hours;
				    var mins    = ts.Minutes;
				    var secs    = ts.Seconds; 
				    
				    var timeValues      = new List<int> { weeks, days, hours, mins, secs };
				    var timeStrings     = new List<string> { "W", "D", "H", "M", "S" };
				    var valueOccurances = 0;

				    for (var i = 0; i < timeValues.Count; i++)
				    {
					    // Leading zero units are skipped until the first nonzero one, but the last
					    // unit is never skipped, so 0 ms gives "00S". After that, zero units are
					    // kept, e.g. "01H:00M:05S".
					    if (timeValues[i] <= 0 && valueOccurances == 0 && i < timeValues.Count-1)
						    continue;
                    
					    valueOccurances++;
					    tsString += string.Format("{0}{1}", timeValues[i].ToString("00"), timeStrings[i]);
                    
					    // Stops after three units, so 9 days 5 h 4 m 5 s gives "01W:02D:05H" with
					    // no trailing separator.
					    if (valueOccurances == 3)
						    break;
                    
					    tsString += ":";
				    }
			    } break;
			    
			    case EClockStringType.DayHourMinSecThreeHighest:
			    {
				    // Days are not folded into weeks here, so 9 days 5 h 4 m gives "09D:05H:04M".
				    var timeValues      = new List<int> { days, ts.Hours, ts.Minutes, ts.Seconds };
				    var timeStrings     = new List<string> { "D", "H", "M", "S" };
				    var valueOccurances = 0;

				    for (var i = 0; i < timeValues.Count; i++)
				    {
					    if (timeValues[i] <= 0 && valueOccurances == 0 && i < timeValues.Count-1)
						    continue;
                    
					    valueOccurances++;
					    tsString += string.Format("{0}{1}", timeValues[i].ToString("00"), timeStrings[i]);
                    
					    if (valueOccurances == 3)
						    break;
                    
					    tsString += ":";
				    }
			    } break;

			    case EClockStringType.WeekDayHourSecTwoHighest:
			    {
				    var weeks   = ts.Days / 7;
				    days        = ts.Days % 7;
				    var hours   = ts.Hours;
				    var mins    = ts.Minutes;
				    var secs    = ts.Seconds; 
				    
				    var timeValues      = new List<int> { weeks, days, hours, mins, secs };
				    var timeStrings     = new List<string> { "W", "D", "H", "M", "S" };
				    var valueOccurances = 0;

				    // Takes the two highest units with no separator, e.g. 1 h 30 m 0 s gives
				    // "01H30M".
				    for (var i = 0; i < timeValues.Count; i++)
				    {
					    if (timeValues[i] <= 0 && valueOccurances == 0 && i < timeValues.Count-1)
						    continue;
                    
					    valueOccurances++;
					    tsString += string.Format("{0}{1}", timeValues[i].ToString("00"), timeStrings[i]);
                    
					    if (valueOccurances == 2)
						    break;
				    }
			    } break;
			    
			    case EClockStringType.DayHourMinSecHighest:
			    {
				    var timeValues      = new List<int> { days, ts.Hours, ts.Minutes, ts.Seconds };
				    var timeStrings     = new List<string> { "D", "H", "M", "S" };
				    var valueOccurances = 0;

				    for (var i = 0; i < timeValues.Count; i++)
				    {
					    if (timeValues[i] <= 0 && valueOccurances == 0 && i < timeValues.Count-1)
						    continue;
                    
					    valueOccurances++;
					    // Values are not zero-padded here, so 2 days 5 h gives "2D", the single
					    // largest nonzero unit.
					    tsString += string.Format("{0}{1}", timeValues[i], timeStrings[i]);
                    
					    if (valueOccurances == 1)
						    break;
				    }
			    } break;
                
			    case EClockStringType.HourMinSec:
			    {
				    var timeValues      = new List<int> { ts.Hours, ts.Minutes, ts.Seconds };
				    var timeStrings     = new List<string> { "H", "M", "S" };
				    var valueOccurances = 0;

				    for (var i = 0; i < timeValues.Count; i++)
				    {
					    if (timeValues[i] <= 0 && valueOccurances == 0 && i < timeValues.Count-1)
						    continue;
                    
					    valueOccurances++;
					    // Every unit after the first nonzero one is kept, each followed by a
					    // space, e.g. 62 s gives "01M 02S ".
					    tsString += string.Format("{0}{1} ", timeValues[i].ToString("00"), timeStrings[i]);
				    }
			    } break;
		    }
		
		    return tsString;
	    }
        #endregion
    }
}
