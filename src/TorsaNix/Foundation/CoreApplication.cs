/*
 * Keeps one persistent Unity object that creates and owns the SDK's services and drives their work
 * each frame. The first read of Instance makes a GameObject that is kept across scene loads and
 * adds this component to it. The component's Awake stores the instance, loads the assets from
 * Resources and builds the services; later reads of Instance return the stored object. Update then
 * dispatches queued events and refreshes preferences every frame. Once the application starts
 * quitting, no new instance is made.
 */
using System.Collections;
using System.Threading;
using TorsaNix.Analytics;
using TorsaNix.Foundation.Localization;
using TorsaNix.Foundation.Preferences;
using TorsaNix.Network;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Store;
using TorsaNix.UserInterface;
using TorsaNix.Utils;
using UnityEngine;

namespace TorsaNix.Foundation
{
    /// <summary>
    /// The SDK's root: one object, kept across scenes and made on first use, that owns every
    /// service. Its settings are the assets of the same type name under Resources.
    /// </summary>
    public class CoreApplication : MonoBehaviour
    {
        private const string _kModuleName = "CoreApplication";

        /// <summary>
        /// Set in Awake; OnDestroy clears it only when the component being destroyed is this one.
        /// </summary>
        private static CoreApplication _instance;
        /// <summary>
        /// The thread that ran Awake, which for a MonoBehaviour is Unity's main thread.
        /// </summary>
        private static Thread _mainThread;

        #region Properties

        /// <summary>
        /// Set when the application quits and never reset, so from then on Instance no longer
        /// creates objects.
        /// </summary>
        public static bool IsQuitting { get; private set; }

        /// <summary>
        /// Reads the field without creating anything, for callers that must not bring the core
        /// object into being.
        /// </summary>
        public static bool HasInstance => _instance != null;

        public static CoreApplication Instance
        {
            get
            {
                // AddComponent runs Awake at once, and Awake assigns _instance, so the return
                // below sees the new object. While quitting with no instance, the getter returns
                // null.
                if (_instance == null && !IsQuitting)
                {
                    var go = new GameObject(_kModuleName);
                    DontDestroyOnLoad(go);
                    go.AddComponent<CoreApplication>();
                }
                return _instance;
            }
        }

        public bool IsMainThread => Thread.CurrentThread == _mainThread;

        /// <summary>
        /// HasInstance is checked first, so asking this from any thread never creates the object.
        /// </summary>
        public static bool IsMainThreadWithInstance => HasInstance && Instance.IsMainThread;

        public CoreApplicationData CoreApplicationData { get; private set; }
        public NetworkParameters NetworkParameters { get; private set; }
        public InterfaceSkin InterfaceSkin { get; private set; }
        public ApplicationBaseOnlineFeature ApplicationBaseOnlineFeature { get; private set; }

        public CoreApplicationDelegate CoreApplicationDelegate { get; private set; }
        public NotificationCenter NotificationCenter { get; private set; }
        public EventManager EventManager { get; private set; }
        public ApplicationPreferences Preferences { get; private set; }
        public LocalizationManager LocalizationManager { get; private set; }
        public OAuthGate OAuthGate { get; private set; }
        public InfrastructureStatusMonitor InfrastructureStatusMonitor { get; private set; }
        public ScalableServerManager ScalableServerManager { get; private set; }
        public PushNotificationManager PushNotificationManager { get; private set; }
        public PlatformManager PlatformManager { get; private set; }
        public AnalyticsManager AnalyticsManager { get; private set; }
        public AvatarManager AvatarManager { get; private set; }
        public CommunityHubLauncher CommunityHubLauncher { get; private set; }
        /// <summary>
        /// Reached through the launcher, so it only works after Awake has added the launcher.
        /// </summary>
        public CommunityHub CommunityHub => CommunityHubLauncher.CommunityHub;

        #endregion

        #region Public methods

        //! Runs a coroutine on the core object, which outlives scenes; false lets it run even while quitting
        public static Coroutine ExecuteCoroutine(IEnumerator coroutine, bool skipWhenQuitting = true)
        {
            // Returns null instead of starting the coroutine, so callers must accept a null
            // Coroutine.
            if (IsQuitting && skipWhenQuitting)
                return null;
            // Because it starts on the persistent object, the coroutine keeps running across scene
            // changes.
            return Instance.StartCoroutine(coroutine);
        }

        #endregion

        #region MonoBehaviour

        /// <summary>
        /// Services come up in dependency order: settings, then the notification and event
        /// queues, authentication, the scalable server, and the platform last.
        /// </summary>
        void Awake()
        {
            // Assigned first, so any code run during the rest of Awake that reads Instance finds
            // this object instead of creating a second one.
            _instance = this;
            _mainThread = Thread.CurrentThread;

            CoreApplicationData = Resources.Load<CoreApplicationData>(nameof(CoreApplicationData));
            // NetworkParameters and ApplicationBaseOnlineFeature fall back to fresh default
            // instances when no asset exists. The other two assets are used exactly as loaded.
            NetworkParameters = Resources.Load<NetworkParameters>(nameof(NetworkParameters)) ?? ScriptableObject.CreateInstance<NetworkParameters>();
            InterfaceSkin = Resources.Load<InterfaceSkin>(nameof(InterfaceSkin));
            ApplicationBaseOnlineFeature = Resources.Load<ApplicationBaseOnlineFeature>(nameof(ApplicationBaseOnlineFeature)) ?? ScriptableObject.CreateInstance<ApplicationBaseOnlineFeature>();

            // A delegate already present anywhere in the scene is reused; otherwise one is added
            // to this object.
            CoreApplicationDelegate = FindObjectOfType<CoreApplicationDelegate>() ?? gameObject.AddComponent<CoreApplicationDelegate>();
            NotificationCenter = new NotificationCenter();
            EventManager = new EventManager();
            Preferences = new ApplicationPreferences();
            // Refreshed once here, so the screen size and display mode are already set before the
            // first Update.
            Preferences.Refresh();
            LocalizationManager = new LocalizationManager();
            AnalyticsManager = new AnalyticsManager();
            // The gate gets the same NetworkParameters that the scalable server receives below.
            OAuthGate = new OAuthGate(NetworkParameters);
            // The sign-in pop-up becomes the gate's SSO handler, so private token requests can ask
            // the player to sign in.
            OAuthGate.SSOHandler = UserInterface.SSO.SignInPopUp.Show;
            AvatarManager = new AvatarManager();

            // Components added to this object share its lifetime across scenes.
            ScalableServerManager = gameObject.AddComponent<ScalableServerManager>();
            ScalableServerManager.Initialize(NetworkParameters);

            InfrastructureStatusMonitor = new InfrastructureStatusMonitor();
            // Monitoring takes the component ids and refresh interval from CoreApplicationData. An
            // immediate check runs only when that asset asks for one.
            InfrastructureStatusMonitor.Init(CoreApplicationData.InfrastructureStatusComponentIdsToMonitor, CoreApplicationData.InfrastructureStatusMonitoringRefreshInterval);
            if (CoreApplicationData.CheckInfrastructureStatusAtLaunchTime)
                InfrastructureStatusMonitor.CheckInfrastructureStatus();

            PushNotificationManager = new PushNotificationManager();
            PushNotificationManager.Init();
            CommunityHubLauncher = gameObject.AddComponent<CommunityHubLauncher>();
            CommunityHubLauncher.LaunchCommunityHub();
            PlatformManager = gameObject.AddComponent<PlatformManager>();

            GalterixLogger.Info(_kModuleName, "Core application started");
        }

        void Update()
        {
            // Queued events are dispatched once per frame on the main thread, and then screen
            // changes are checked.
            EventManager.DispatchEvents();
            Preferences.Refresh();
        }

        void OnApplicationQuit()
        {
            IsQuitting = true;
        }

        void OnDestroy()
        {
            // Clears the field only when this is the current instance, so destroying a duplicate
            // leaves the registered one in place.
            if (_instance == this)
                _instance = null;
        }

        #endregion
    }
}
