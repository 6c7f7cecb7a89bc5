// Stand-in for the GOG Galaxy SDK (namespace Galaxy.Api): the calls that the game makes. It answers as an
// installed Galaxy client with no account signed in: no overlay, no web page shown, no DLC installed.
namespace Galaxy.Api
{
    public enum OverlayState
    {
        OVERLAY_STATE_UNDEFINED,
        OVERLAY_STATE_NOT_SUPPORTED,
        OVERLAY_STATE_DISABLED,
        OVERLAY_STATE_FAILED_TO_INITIALIZE,
        OVERLAY_STATE_INITIALIZED
    }

    public interface IUtils
    {
        OverlayState GetOverlayState();
        void ShowOverlayWithWebPage(string url);
    }

    public interface IUser
    {
        bool SignedIn();
        void SignInGalaxy();
    }

    public interface IApps
    {
        bool IsDlcInstalled(ulong productID);
    }

    public interface IStats
    {
        void SetAchievement(string name);
        void StoreStatsAndAchievements();
    }

    public class InitParams
    {
        public InitParams(string clientID, string clientSecret) { ClientID = clientID; ClientSecret = clientSecret; }

        public string ClientID { get; }
        public string ClientSecret { get; }
    }

    public static class GalaxyInstance
    {
        private class NoClientUtils : IUtils
        {
            public OverlayState GetOverlayState() { return OverlayState.OVERLAY_STATE_UNDEFINED; }

            public void ShowOverlayWithWebPage(string url) { }
        }

        private class NoAccountUser : IUser
        {
            public bool SignedIn() { return false; }

            /// <summary>No account is signed in on the client, so the sign-in does not happen.</summary>
            public void SignInGalaxy() { }
        }

        private class NoDlcApps : IApps
        {
            public bool IsDlcInstalled(ulong productID) { return false; }
        }

        private class UnsentStats : IStats
        {
            private readonly System.Collections.Generic.HashSet<string> m_Achievements = new System.Collections.Generic.HashSet<string>();

            public void SetAchievement(string name) { m_Achievements.Add(name); }
            public void StoreStatsAndAchievements() { }
        }

        private static readonly IUtils s_Utils = new NoClientUtils();
        private static readonly IUser s_User = new NoAccountUser();
        private static readonly IApps s_Apps = new NoDlcApps();
        private static readonly IStats s_Stats = new UnsentStats();

        public static void Init(InitParams initParams) { }
        public static void ProcessData() { }
        public static void Shutdown() { }

        public static IUtils Utils() { return s_Utils; }
        public static IUser User() { return s_User; }
        public static IApps Apps() { return s_Apps; }
        public static IStats Stats() { return s_Stats; }
    }
}
