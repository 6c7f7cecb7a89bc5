/*
 * Picks the store platform once at startup. Awake reads the first line of config.cfg in the
 * streaming assets folder, attaches the matching Steam, GOG or Epic component to this GameObject
 * and keeps it in m_platform. The typed accessors and Is* checks all read that one field, so they
 * only mean something after Awake has run. A missing or unreadable config file logs an error and
 * quits with exit code 2, while an unrecognised first line leaves no platform attached.
 * GetEpicCredentialData separately selects one of the inspector-assigned Epic credential entries
 * by artifact and sandbox IDs.
 */
using System;
using TorsaNix.Foundation;
using TorsaNix.Network;
using TorsaNix.Network.RestApi;
using TorsaNix.Utils;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace TorsaNix.Store
{
    public class PlatformManager : MonoBehaviour
    {
        private const string m_debugModule = "PlatformManager";
        /// <summary>
        /// Set only in Awake. It stays null when the config line matches no case, and PlatformType
        /// then reports NONE.
        /// </summary>
        private Platform m_platform;

        [Header("Epic")]
        [SerializeField] private List<EpicCredentialData> m_EpicCredentialDatas = null;

        public static PlatformManager Instance => CoreApplication.Instance.PlatformManager;
        /// <summary>
        /// Casts the single platform. The result is null when none is attached, and the cast throws
        /// InvalidCastException when another platform type is attached, so check PlatformType
        /// first; the Epic and GOG accessors behave the same way.
        /// </summary>
        public SteamManager SteamManager => (SteamManager)m_platform;
        public EpicManager EpicManager => (EpicManager)m_platform;
        public GalaxyManager GalaxyManager => (GalaxyManager)m_platform;
        /// <summary>
        /// These checks dereference m_platform directly and throw when no platform was attached;
        /// PlatformType is the null-tolerant form.
        /// </summary>
        public bool IsSteam => m_platform.PlatformType == EPlatformType.STEAM;
        public bool IsGOG => m_platform.PlatformType == EPlatformType.GOG;
        public bool IsEpic => m_platform.PlatformType == EPlatformType.EPIC;
        public EPlatformType PlatformType =>
            m_platform != null ? m_platform.PlatformType : EPlatformType.NONE;

        void Awake()
        {
            if (File.Exists(Application.streamingAssetsPath + "/config.cfg"))
            {
                try
                {
                    // Only the first line matters, and it is compared exactly and
                    // case-sensitively. A first line of STEAM adds SteamManager, while "steam" or
                    // trailing spaces fall through and attach nothing.
                    var line = new StreamReader(File.OpenRead(Application.streamingAssetsPath + "/config.cfg"))
                         .ReadLine();
                    switch(line)
                    {
                        case "STEAM":
                            m_platform = gameObject.AddComponent<SteamManager>();
                            GalterixLogger.Info(m_debugModule, $"SteamManager initialisation from config : {SteamManager != null}");
                            break;
                        case "GOG":
                            m_platform = gameObject.AddComponent<GalaxyManager>();
                            GalterixLogger.Info(m_debugModule, $"GalaxyManager initialisation from config : {GalaxyManager != null}");
                            break;
                        case "EPIC":
                            m_platform = gameObject.AddComponent<EpicManager>();
                            GalterixLogger.Info(m_debugModule, $"EpicManager initialisation from config : {EpicManager != null}");
                            break;
                    }
                }
                catch(Exception e)
                {
                    // Any I/O failure while reading, or an exception from AddComponent, lands here
                    // and ends the application.
                    GalterixLogger.Error(m_debugModule,"Loading cfg file has failed : " + e.Message);
                    QuitApplication();
                }
            }
            else
            {
                GalterixLogger.Error(m_debugModule, "Loading cfg file has failed because file doesn't exist");
                QuitApplication();
            }
        }

        /// <summary>
        /// Two-level choice: the artifact ID is matched first, and only EPIC_ARTIFACT_ID_1 goes on
        /// to look at the sandbox ID. For example, that artifact with EPIC_SANDBOX_ID_2 returns the
        /// entry named Live. Every other combination, including that artifact with an unlisted
        /// sandbox, falls through to Dev. List.Find returns null when no entry carries the wanted
        /// name.
        /// </summary>
        internal EpicCredentialData GetEpicCredentialData(string sandboxID,string artifactID)
        {
            switch (artifactID)
            {
                case "EPIC_ARTIFACT_ID_1":
                    switch (sandboxID)
                    {
                        case "EPIC_SANDBOX_ID_1": return m_EpicCredentialDatas.Find((EpicCredentialData data) => data.name == "Continuous_Integration");
                        case "EPIC_SANDBOX_ID_2": return m_EpicCredentialDatas.Find((EpicCredentialData data) => data.name == "Live");
                    }
                    // Leaves the outer switch, so an unmatched sandbox ends at the Dev fallback
                    // below.
                    break;
                case "EPIC_ARTIFACT_ID_2": return m_EpicCredentialDatas.Find((EpicCredentialData data) => data.name == "Beta");
                case "EPIC_ARTIFACT_ID_3": return m_EpicCredentialDatas.Find((EpicCredentialData data) => data.name == "QA_Test");
            }
            return m_EpicCredentialDatas.Find((EpicCredentialData data) => data.name == "Dev");

        }

        internal void QuitApplication()
        {
            // Passes exit code 2; Unity ignores Application.Quit inside the editor.
            Application.Quit(2);
        }
    }

}
