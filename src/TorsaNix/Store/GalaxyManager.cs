using System;
using Galaxy.Api;
using TorsaNix.Foundation;
using TorsaNix.Utils;

namespace TorsaNix.Store
{
    /// <summary>
    /// Holds the GOG Galaxy session: Start initialises Galaxy and signs the player in through the
    /// Galaxy client, Update lets Galaxy process its data. Ownership and achievements are asked of
    /// Galaxy only once it is fully initialised, that is signed in.
    /// </summary>
    public class GalaxyManager : Platform
    {
        private const string m_kModuleName = "GalaxyManager";

        //! The game's Galaxy client credentials: settings
        public string m_ClientId = "";
        public string m_ClientSecret = "";

        private bool m_isInit;

        public override EPlatformType PlatformType => EPlatformType.GOG;

        public static GalaxyManager Instance => CoreApplication.Instance.PlatformManager.GalaxyManager;

        public bool GalaxyFullyInitialized => m_isInit && GalaxyInstance.User().SignedIn();

        /// <summary>
        /// A failure to initialise is only logged: m_isInit stays false and Galaxy is never asked.
        /// </summary>
        void Start()
        {
            try
            {
                GalaxyInstance.Init(new InitParams(m_ClientId, m_ClientSecret));
                m_isInit = true;
                GalaxyInstance.User().SignInGalaxy();
            }
            catch (Exception e)
            {
                GalterixLogger.Error(m_kModuleName, $"Couldn't initialize Galaxy because: \"{e.Message}\"");
            }
        }

        void Update()
        {
            if (m_isInit)
            {
                GalaxyInstance.ProcessData();
            }
        }

        public bool IsDlcInstalled(ulong appId)
        {
            return GalaxyFullyInitialized && GalaxyInstance.Apps().IsDlcInstalled(appId);
        }

        public bool UnlockAchievement(string achievementName)
        {
            if (!GalaxyFullyInitialized)
            {
                return false;
            }
            GalaxyInstance.Stats().SetAchievement(achievementName);
            GalaxyInstance.Stats().StoreStatsAndAchievements();
            return true;
        }

        void OnApplicationQuit()
        {
            if (m_isInit)
            {
                GalaxyInstance.Shutdown();
            }
        }
    }
}
