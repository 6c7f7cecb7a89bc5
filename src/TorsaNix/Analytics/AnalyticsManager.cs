using System;
using System.Collections.Generic;
using TorsaNix.Foundation;

namespace TorsaNix.Analytics
{
    /// <summary>
    /// Holds what every analytics event carries (first party, user ids, user properties, version,
    /// open contexts) and records events in the debug AnalyticsLog when the debug tools enable it.
    /// No analytics service is attached: events go no further than the log.
    /// </summary>
    public class AnalyticsManager
    {
        private readonly Dictionary<string, object> _userProperties = new Dictionary<string, object>();
        private readonly Dictionary<Type, object> _contexts = new Dictionary<Type, object>();

        private AnalyticsLog _analyticsLog;

        //! Made on first use once the debug tools enable it, since they are set after start-up
        public AnalyticsLog AnalyticsLog
        {
            get
            {
                var debugTools = CoreApplication.Instance.CoreApplicationDelegate.debugToolsParameters;
                if (_analyticsLog == null && debugTools != null && debugTools.enableAnalytics)
                    _analyticsLog = new AnalyticsLog(debugTools.analyticsLogSize);
                return _analyticsLog;
            }
        }
        public string FirstParty { get; private set; }
        public string UserIdFirstParty { get; private set; }
        public string VersionBuildNumber { get; private set; }

        public void SetFirstParty(string firstParty)
        {
            FirstParty = firstParty;
        }

        public void SetUserIdFirstParty(string userId)
        {
            UserIdFirstParty = userId;
            AnalyticsLog?.LogUserId(userId);
        }

        public void SetVersionBuildNumber(string buildNumber)
        {
            VersionBuildNumber = buildNumber;
        }

        public void SetUserProperties(IDictionary<string, object> properties)
        {
            foreach (var kvp in properties)
                _userProperties[kvp.Key] = kvp.Value;
            AnalyticsLog?.LogUserProperties(properties);
        }

        #region Contexts

        public void AddContext<T>(T context) where T : class
        {
            _contexts[typeof(T)] = context;
        }

        public void RemoveContext<T>() where T : class
        {
            _contexts.Remove(typeof(T));
        }

        public bool HasContext<T>() where T : class
        {
            return _contexts.ContainsKey(typeof(T));
        }

        public T GetContext<T>() where T : class
        {
            object context;
            return _contexts.TryGetValue(typeof(T), out context) ? (T)context : null;
        }

        #endregion

        //! Adds the user properties to the event's own, as every event carries them
        public void LogEvent(string eventType, IDictionary<string, object> eventProperties)
        {
            var properties = new Dictionary<string, object>(_userProperties);
            foreach (var kvp in eventProperties)
                properties[kvp.Key] = kvp.Value;
            AnalyticsLog?.LogEvent(eventType, properties);
        }
    }
}
