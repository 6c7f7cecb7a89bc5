using System;

namespace TorsaNix.Analytics
{
    /// <summary>
    /// The online table joined, from its start event to its stop event: both carry its session
    /// id, and the stop event the time since the start.
    /// </summary>
    public class TableAnalyticsContext
    {
        public string MatchSessionId { get; private set; }
        public DateTime StartTime { get; private set; }

        public TableAnalyticsContext(string matchSessionId)
        {
            MatchSessionId = matchSessionId;
            StartTime = DateTime.UtcNow;
        }
    }
}
