// Stand-in for Unity User Reporting's client and Unity plug-in (Unity.Cloud.UserReporting.Client,
// Unity.Cloud.UserReporting.Plugin): the client builds reports from the platform's device metadata and
// does its work on the updater's passes; no reporting service is reachable, so every post and every
// report sent fails, and nothing leaves the machine.
using System;
using System.Collections;
using System.Collections.Generic;
using Unity.Cloud.UserReporting.Client;

namespace Unity.Cloud.UserReporting.Client
{
    public interface IUserReportingPlatform
    {
        void Post(string endpoint, string contentType, byte[] content, Action<float, float> progressCallback, Action<bool, byte[]> callback);
        IDictionary<string, string> GetDeviceMetadata();
    }

    public class UserReportingClient
    {
        private readonly Queue<Action> m_Pending = new Queue<Action>();
        private readonly List<UserReportScreenshot> m_Screenshots = new List<UserReportScreenshot>();

        public UserReportingClient(string projectIdentifier, IUserReportingPlatform platform)
        {
            ProjectIdentifier = projectIdentifier;
            Platform = platform;
        }

        public string ProjectIdentifier { get; private set; }
        public IUserReportingPlatform Platform { get; private set; }
        public bool SendEventsToAnalytics { get; set; }
        public bool IsSelfReporting { get; set; }

        /// <summary>Nothing is drawn here, so a screenshot is a blank one of the asked size.</summary>
        public void TakeScreenshot(int maximumWidth, int maximumHeight, Action<UserReportScreenshot> callback)
        {
            m_Pending.Enqueue(() =>
            {
                UserReportScreenshot screenshot = new UserReportScreenshot { Width = maximumWidth, Height = maximumHeight };
                m_Screenshots.Add(screenshot);
                callback?.Invoke(screenshot);
            });
        }

        public void CreateUserReport(Action<UserReport> callback)
        {
            m_Pending.Enqueue(() =>
            {
                UserReport report = new UserReport { ProjectIdentifier = ProjectIdentifier };
                foreach (KeyValuePair<string, string> entry in Platform.GetDeviceMetadata())
                    report.DeviceMetadata.Add(new UserReportNamedValue(entry.Key, entry.Value));
                report.Screenshots.AddRange(m_Screenshots);
                m_Screenshots.Clear();
                callback(report);
            });
        }

        public void SendUserReport(UserReport userReport, Action<float, float> progressCallback, Action<bool, UserReport> callback)
        {
            m_Pending.Enqueue(() => Platform.Post(ProjectIdentifier, "application/json", new byte[0], progressCallback, (success, response) => callback?.Invoke(success, userReport)));
        }

        /// <summary>Runs the work asked for before this pass.</summary>
        public void Update()
        {
            for (int count = m_Pending.Count; count > 0; count--)
                m_Pending.Dequeue()();
        }
    }
}

namespace Unity.Cloud.UserReporting.Plugin
{
    public class UnityUserReportingPlatform : IUserReportingPlatform
    {
        /// <summary>No reporting service is reachable: the post fails.</summary>
        public void Post(string endpoint, string contentType, byte[] content, Action<float, float> progressCallback, Action<bool, byte[]> callback)
        {
            callback?.Invoke(false, null);
        }

        public virtual IDictionary<string, string> GetDeviceMetadata()
        {
            return new Dictionary<string, string>
            {
                { "Platform", UnityEngine.Application.platform.ToString() },
                { "Version", UnityEngine.Application.version }
            };
        }

        public virtual Dictionary<string, string> GetSamplerNames() { return new Dictionary<string, string>(); }
    }

    public static class UnityUserReporting
    {
        private static UserReportingClient s_CurrentClient;

        public static UserReportingClient CurrentClient
        {
            get { return s_CurrentClient ?? (s_CurrentClient = new UserReportingClient(string.Empty, new UnityUserReportingPlatform())); }
        }

        public static void Configure(IUserReportingPlatform platform)
        {
            s_CurrentClient = new UserReportingClient(string.Empty, platform);
        }
    }

    /// <summary>One pass of the current client's work each time it is run.</summary>
    public class UnityUserReportingUpdater : IEnumerator
    {
        public object Current { get { return null; } }

        public bool MoveNext()
        {
            UnityUserReporting.CurrentClient.Update();
            return false;
        }

        public void Reset() { }
    }
}
