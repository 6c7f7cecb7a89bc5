/*
 * Wraps an ISteamAgent supplied by the application delegate and exposes Steam identity, app ID,
 * session ticket, achievements and account linking. Start builds the agent. Init then removes
 * steam_appid.txt outside the editor, initialises the agent with the fixed game ID and quits if
 * the agent reports itself invalid afterwards. Update forwards each frame to the agent once Init
 * has stored it. Public members go through ExistOrQuit, which requests quit instead of throwing
 * whenever the agent is missing or invalid, so even reading a property can end the process.
 */
using TorsaNix.Foundation;
using TorsaNix.Network;
using TorsaNix.Network.RestApi;
using TorsaNix.Utils;
using System;
using System.IO;
using UnityEngine;

namespace TorsaNix.Store
{
    public class SteamManager : Platform
    {
        public override EPlatformType PlatformType => EPlatformType.STEAM;
        /// <summary>
        /// Returns null, after requesting quit, when Steam is unavailable.
        /// </summary>
        public TorsaNix.Network.RestApi.UserPartnerPartnerData Me
        {
            get
            {
                if (!ExistOrQuit())
                {
                    return null;
                }
                return m_steamAgent?.Me;
            }
        }
        /// <summary>
        /// Short-circuits, so m_steamAgent is not touched when ExistOrQuit fails. Reading this
        /// property also requests quit in that case.
        /// </summary>
        public bool IsValid => ExistOrQuit() && m_steamAgent.IsValid;
        /// <summary>
        /// Returns 0 when Steam is unavailable, so callers cannot tell that case apart from an ID
        /// without checking IsValid.
        /// </summary>
        public uint SteamAppId
        {
            get
            {
                if (!ExistOrQuit())
                {
                    return 0;
                }
                return m_steamAgent.SteamAppId;
            }
        }
        public bool AutoConnect { get; set; } = true;
        public string SessionTicket => !ExistOrQuit() ? null : this.m_steamAgent.SessionTicket;

        private const string m_kSteamNotAvailable = "Steam is not available or active on this platform !";

        /// <summary>
        /// Game ID passed to the agent's Init from Start.
        /// </summary>
        private uint SteamGameId = 800270;
        /// <summary>
        /// Gates Update. It stays false until Init has stored the agent, which keeps Update from
        /// dereferencing a null agent.
        /// </summary>
        private bool m_isInit;

        private ISteamAgent m_steamAgent;

        private const string m_kModuleName = "SteamManager";

        public static SteamManager Instance => CoreApplication.Instance.PlatformManager.SteamManager;

        void Start()
        {
            GalterixLogger.Info(m_kModuleName, "SteamManager Awake");

            try
            {
                // The agent comes from CoreApplicationDelegate. A null result is only logged:
                // m_isInit stays false, Update does nothing, and every later ExistOrQuit check
                // quits.
                var steamAgent = CoreApplication.Instance.CoreApplicationDelegate.CreateSteamAgent();
                if (steamAgent != null)
                    Init(steamAgent, SteamGameId);
                else
                    GalterixLogger.Error(m_kModuleName, "ISteamAgent is nullref ");
            }
            catch (Exception e)
            {
                GalterixLogger.Error(m_kModuleName, $"Couldn't initialize Steam because: \"{e.Message}\" (exception type = {e.GetType()})");
            }
        }

        void Update()
        {
            if (!m_isInit)
            {
                return;
            }
            m_steamAgent.Update();
        }

        void DeleteSteamAppID()
        {
            //In editor, we still need this information
            if(Application.isEditor)
            {
                return;
            }
            
            // A relative path, so it is resolved against the process working directory.
            if(File.Exists("steam_appid.txt"))
            {
                try
                {
                    File.Delete("steam_appid.txt");
                }
                catch (Exception e)
                {
                    GalterixLogger.Error(m_kModuleName, e.Message);
                }
                
                // Checked again because a failed delete above is only logged; a file that survives
                // ends the application.
                if (File.Exists("steam_appid.txt"))
                {
                    GalterixLogger.Error(m_kModuleName, "Cannot delete steam_appid.txt. Quitting...");
                    Application.Quit();
                }
            }
        }

        private void Init(ISteamAgent steamAgent, uint steamGameID)
        {
            m_steamAgent = steamAgent;
            m_isInit = true;

            // Runs before steamAgent.Init, so the file is already gone when the agent starts.
            DeleteSteamAppID();
            
            try
            {
                steamAgent.Init(steamGameID);
            }
            catch (Exception e)
            {
                GalterixLogger.Error(m_kModuleName, "Couldn't instantiate a Steam client: " + e.Message);
                Application.Quit();
                return;
            }

            // A valid agent ends Init here. An invalid one is disposed, with dispose errors only
            // logged, and the application is asked to quit.
            if (steamAgent.IsValid)
            {
                GalterixLogger.Debug(m_kModuleName, "Steam client created");
                return;
            }

            try
            {
                steamAgent.Dispose();
            }
            catch(Exception e)
            {
                GalterixLogger.Error(m_kModuleName, $"SteamAgent Disposefailled : {e.Message}");
            }
            GalterixLogger.Error(m_kModuleName,"Steam client has not been correctly instantiated.");
            
            Application.Quit();
        }

        public void LinkSteamAccount(OAuthGate gate, Action onComplete)
        {
            if(ExistOrQuit())
            {
                m_steamAgent.LinkSteamAccount(gate, onComplete);
            }
        }

        private bool ExistOrQuit()
        {
            // The null-conditional with a false default treats a null agent the same as an invalid
            // one.
            if(!(m_steamAgent?.IsValid ?? false))
            {
                GalterixLogger.Error(m_kModuleName, m_kSteamNotAvailable);
                Application.Quit();
                return false;
            }
            return true;
        }
        
        public bool UnlockAchievement(string achievementName)
        {
            // Returns false both when Steam is unavailable and when the agent refuses the unlock.
            return ExistOrQuit() && m_steamAgent.UnlockAchievement(achievementName);
        }

        public void OnApplicationQuit()
        {
            // Null-conditional because Start may never have created an agent.
            m_steamAgent?.Dispose();
        }
    }
}
