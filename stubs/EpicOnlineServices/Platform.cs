// Stand-in for the Epic Online Services platform (namespace Epic.OnlineServices.Platform): the platform
// object holds the interfaces and runs their pending callbacks on Tick, as the SDK does.
using System;
using System.Collections.Generic;
using Epic.OnlineServices.Achievements;
using Epic.OnlineServices.Auth;
using Epic.OnlineServices.Connect;
using Epic.OnlineServices.Ecom;
using Epic.OnlineServices.UserInfo;

namespace Epic.OnlineServices.Platform
{
    public class InitializeOptions
    {
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
    }

    public class ClientCredentials
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
    }

    public class WindowsOptions
    {
        public string ProductId { get; set; }
        public string SandboxId { get; set; }
        public string DeploymentId { get; set; }
        public ClientCredentials ClientCredentials { get; set; }
    }

    public class PlatformInterface
    {
        private readonly Queue<Action> m_Pending = new Queue<Action>();
        private AuthInterface m_Auth;
        private ConnectInterface m_Connect;
        private UserInfoInterface m_UserInfo;
        private EcomInterface m_Ecom;
        private AchievementsInterface m_Achievements;

        public PlatformInterface(IntPtr innerHandle) { }

        /// <summary>
        /// This always returns Success, whatever the options and however often it is called, while
        /// the SDK answers a second call with AlreadyConfigured.
        /// </summary>
        public static Result Initialize(InitializeOptions options) { return Result.Success; }

        /// <summary>
        /// The options are never read and a platform always comes back here, while the SDK returns
        /// null when it cannot create one.
        /// </summary>
        public static PlatformInterface Create(WindowsOptions options) { return new PlatformInterface(IntPtr.Zero); }

        public static void Shutdown() { }

        /// <summary>Runs the callbacks of the calls made before this tick.</summary>
        public void Tick()
        {
            for (int count = m_Pending.Count; count > 0; count--)
                m_Pending.Dequeue()();
        }

        public void Release() { m_Pending.Clear(); }

        internal void Post(Action callback) { m_Pending.Enqueue(callback); }

        public AuthInterface GetAuthInterface() { return m_Auth ?? (m_Auth = new AuthInterface(this)); }
        public ConnectInterface GetConnectInterface() { return m_Connect ?? (m_Connect = new ConnectInterface(this)); }
        public UserInfoInterface GetUserInfoInterface() { return m_UserInfo ?? (m_UserInfo = new UserInfoInterface(this)); }
        public EcomInterface GetEcomInterface() { return m_Ecom ?? (m_Ecom = new EcomInterface(this)); }
        public AchievementsInterface GetAchievementsInterface() { return m_Achievements ?? (m_Achievements = new AchievementsInterface(this)); }
    }
}
