// Stand-in for Unity User Reporting's client and Unity plug-in (Unity.Cloud.UserReporting.Client,
// Unity.Cloud.UserReporting.Plugin): the client builds reports from the platform's device metadata and
// does its work on the updater's passes; the platform posts over HTTP to the user-reporting service at the
// address the setting TM_USER_REPORTING_URL gives (by default the server stand-in's, on 127.0.0.1), whatever
// host a URL names, and hands the answer on at a later pass; a report is sent as JSON.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using Unity.Cloud.UserReporting.Client;

namespace Unity.Cloud.UserReporting.Client
{
    public interface IUserReportingPlatform
    {
        void Post(string endpoint, string contentType, byte[] content, Action<float, float> progressCallback, Action<bool, byte[]> callback);
        IDictionary<string, string> GetDeviceMetadata();
        void Update(UserReportingClient client);
    }

    public class UserReportingClient
    {
        private readonly Queue<Action> m_Pending = new Queue<Action>();
        private readonly List<UserReportScreenshot> m_Screenshots = new List<UserReportScreenshot>();

        public UserReportingClient(string endpoint, string projectIdentifier, IUserReportingPlatform platform)
        {
            Endpoint = endpoint;
            ProjectIdentifier = projectIdentifier;
            Platform = platform;
        }

        public string Endpoint { get; private set; }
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
            m_Pending.Enqueue(() => Platform.Post(Endpoint + "/api/userreporting", "application/json", System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(userReport)),
                progressCallback, (success, response) => callback?.Invoke(success, userReport)));
        }

        /// <summary>Runs the work asked for before this pass.</summary>
        public void Update()
        {
            for (int count = m_Pending.Count; count > 0; count--)
                m_Pending.Dequeue()();
            Platform.Update(this);
        }
    }
}

namespace Unity.Cloud.UserReporting.Plugin
{
    public class UnityUserReportingPlatform : IUserReportingPlatform
    {
        private static readonly HttpClient s_Http = new HttpClient();
        //! Answers received, handed on at the next pass
        private readonly ConcurrentQueue<Action> m_Done = new ConcurrentQueue<Action>();

        /// <summary>Posts to the same path at the service's address; a refused or failed post fails.</summary>
        public void Post(string endpoint, string contentType, byte[] content, Action<float, float> progressCallback, Action<bool, byte[]> callback)
        {
            var body = new ByteArrayContent(content);
            body.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentType);
            s_Http.PostAsync(new Uri(new Uri(UnityUserReporting.ServiceAddress), new Uri(endpoint).PathAndQuery), body).ContinueWith(task =>
            {
                bool success = task.Status == System.Threading.Tasks.TaskStatus.RanToCompletion && task.Result.IsSuccessStatusCode;
                byte[] answer = success ? task.Result.Content.ReadAsByteArrayAsync().Result : null;
                m_Done.Enqueue(() => { progressCallback?.Invoke(1, 1); callback?.Invoke(success, answer); });
            });
        }

        public void Update(UserReportingClient client)
        {
            while (m_Done.TryDequeue(out Action done)) done();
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
            get { return s_CurrentClient ?? (s_CurrentClient = new UserReportingClient(ServiceAddress, string.Empty, new UnityUserReportingPlatform())); }
        }

        //! Where the platform posts: the setting TM_USER_REPORTING_URL, by default the server stand-in's user-reporting port
        public static string ServiceAddress
        {
            get { return Environment.GetEnvironmentVariable("TM_USER_REPORTING_URL") ?? "http://127.0.0.1:47182"; }
        }

        public static void Configure(IUserReportingPlatform platform)
        {
            s_CurrentClient = new UserReportingClient(ServiceAddress, string.Empty, platform);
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
