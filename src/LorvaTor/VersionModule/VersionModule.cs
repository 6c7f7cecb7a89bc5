using TorsaNix.Foundation;
using LorvaTor.DebugModule;
using UnityEngine;

namespace LorvaTor.VersionModule
{
    /// <summary>
    /// Module that is used for automating and showing the version of the project.
    /// 
    /// Functionality: 
    /// - A version manager with version config that is instantiated on start.
    ///   Holds the version number of current build
    ///   
    /// - Version Screen
    ///     Shows version number on screen and updated on change.
    /// </summary>
    public class VersionModule : BaseModule
    {
        private const string VERSION_FILE_NAME = "ProjectVersion";

        public const string VERSION_FILE_PATH = "Assets/Submodules/BuildModule_Specific/VersionConfig.asset";

        [SerializeField]
        public VersionConfig VersionConfig;

        private VersionScreen m_VersionScreen;

        protected override void Initialize()
        {
            // The config must be filled from Application.version before it is handed to the
            // manager and to analytics.
            GetVersionNumber();

            if(SingletonInstance != null)
            {
                VersionManager versionManager = GameObject.Instantiate(SingletonInstance).GetComponent<VersionManager>();
                versionManager.transform.SetParent(_ParentObject.transform);

                versionManager.SetApplicationVersionNumber(VersionConfig);
                // Analytics receives the raw Minor value, not the divided figure that
                // GetVersionStr shows.
                CoreApplication.Instance.AnalyticsManager.SetVersionBuildNumber(VersionConfig.MinorVersion.ToString());
            }
        }

        public override string GetModuleDescription()
        {
            return "Versioning Module to allow to show current version of project on screen. Allows for easy changes to the version number. ";
        }

        /// <summary>
        /// Get VersionNumber from the application version
        /// </summary>
        private void GetVersionNumber()
        {
            // Falls back to a fresh config when none is assigned in the inspector.
            if(VersionConfig == null)
            {
                VersionConfig = new VersionConfig();
            }

            VersionConfig.SetFromString(Application.version);
        }
    }
}
