using System;

namespace TorsaNix.Analytics
{
    /// <summary>
    /// The match being played, from its start event to its stop event: every match event carries
    /// its session id, and the stop event the time since the start.
    /// </summary>
    public class MatchAnalyticsContext
    {
        public string MatchSessionId { get; private set; }
        public DateTime StartTime { get; private set; }

        public MatchAnalyticsContext(string matchSessionId)
        {
            MatchSessionId = matchSessionId;
            StartTime = DateTime.UtcNow;
        }
    }
}
