// Stand-in for the GOG Galaxy SDK (namespace Galaxy.Api): the calls that the game makes. It answers as a
// machine where the Galaxy client is not running: Init fails, no overlay, no web page shown, nobody signed
// in, no DLC installed.
namespace Galaxy.Api
{
    public class GalaxyInstanceError : System.Exception
    {
        public GalaxyInstanceError(string message) : base(message) { }
    }

    public class InitParams
    {
        public InitParams(string clientID, string clientSecret) { }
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

    public static class GalaxyInstance
    {
        private class NoClientUtils : IUtils, IUser, IApps, IStats
        {
            public bool SignedIn() { return false; }

            public void SignInGalaxy() { throw new GalaxyInstanceError("The Galaxy client is not running"); }

            public bool IsDlcInstalled(ulong productID) { return false; }

            public void SetAchievement(string name) { throw new GalaxyInstanceError("Not signed in"); }

            public void StoreStatsAndAchievements() { throw new GalaxyInstanceError("Not signed in"); }

            public OverlayState GetOverlayState() { return OverlayState.OVERLAY_STATE_UNDEFINED; }

            /// <summary>
            /// The URL is ignored and nothing is shown, unlike the SDK, which opens the page in the
            /// Galaxy overlay.
            /// </summary>
            public void ShowOverlayWithWebPage(string url) { }
        }

        private static readonly NoClientUtils s_Utils = new NoClientUtils();

        /// <summary>
        /// Init always throws GalaxyInstanceError and ignores its parameters, where the GOG Galaxy
        /// SDK starts up when the Galaxy client can be reached.
        /// </summary>
        public static void Init(InitParams initParams) { throw new GalaxyInstanceError("The Galaxy client is not running"); }

        public static void ProcessData() { }

        public static void Shutdown() { }

        public static IUtils Utils() { return s_Utils; }

        public static IUser User() { return s_Utils; }

        public static IApps Apps() { return s_Utils; }

        public static IStats Stats() { return s_Utils; }
    }
}
