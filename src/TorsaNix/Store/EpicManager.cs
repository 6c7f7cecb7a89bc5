/*
 * Starts Epic Online Services for the game, keeps it ticking and routes achievement unlocks to it.
 * Awake reads login and launcher values from the command line. Start loads the matching credential
 * asset, creates the platform either through the overlay support path or directly, and hooks SDK
 * logging into GalterixLogger; only when a platform exists does it create the EpicUser and
 * EpicAchievement helpers. The platform sits in a static field that EpicAchievement reads, Update
 * ticks it on a fixed interval, and OnDestroy tears the helpers down before releasing and shutting
 * down the platform. Achievement requests made before the user is connected are held in a list and
 * sent with the next request made while connected.
 */
namespace TorsaNix.Store
{
    using TorsaNix.Foundation;
    using TorsaNix.Utils;
    using Epic.OnlineServices;
    using Epic.OnlineServices.Auth;
    using Epic.OnlineServices.Logging;
    using Epic.OnlineServices.Platform;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class EpicManager : Platform
    {

        private readonly Credentials DevCredentials = new Credentials
        {
            Type = LoginCredentialType.Developer,
            Id = "localhost:6547",
            Token = "test"
        };

        /// <summary>
        /// Seconds accumulated since the last platform tick; Update compares it against
        /// m_PlatformTickInterval.
        /// </summary>
        private float m_PlatformTickTimer = 0.0f;
        private const float m_PlatformTickInterval = 0.1f;
        private bool m_bPlatformInitialized = false;
        private EpicCredentialData m_credentialData = null;

        // Login credentials
        public LoginCredentialType m_loginCredentialType = LoginCredentialType.AccountPortal;
        /// <summary>
        /// Null means no login ID; the -AUTH_LOGIN value "unused" also maps to null.
        /// </summary>
        public string m_LoginCredentialId = null;
        public string m_LoginCredentialToken = null;

        /// <summary>
        /// Filled from -epicapp, -epicsandboxid and -epiclocale in Awake; the artifact and sandbox
        /// IDs select the credential asset in Start.
        /// </summary>
        private string m_artifactID;
        private string m_sandboxID;
        private string m_region;

        public const string m_moduleDebug = "EpicManager";

        /// <summary>
        /// Static, so EpicAchievement reaches it through the PlatformInterface property without an
        /// EpicManager reference; it stays null when platform creation fails.
        /// </summary>
        static private PlatformInterface m_PlatformInterface;

        private EpicUser m_epicUser;
        private EpicAchievement m_epicAchievement;
        /// <summary>
        /// Achievement names requested while no connected EpicUser exists, waiting to be sent.
        /// </summary>
        private List<string> m_achievementsToUnlock;

        /// <summary>
        /// Resolved through the application's platform manager, not through a field of this class.
        /// </summary>
        public static EpicManager Instance
        {
            get { return CoreApplication.Instance.PlatformManager.EpicManager; }
        }

        public override EPlatformType PlatformType
        {
            get { return EPlatformType.EPIC; }
        }

        /// <summary>
        /// True once a platform interface exists, whether or not the login has completed.
        /// </summary>
        public bool PlatformInitialize
        {
            get { return m_PlatformInterface != null; }
        }

        public EpicUser EpicUser
        {
            get { return m_epicUser; }
        }

        internal static PlatformInterface PlatformInterface
        {
            get { return m_PlatformInterface; }
        }

        internal string Region
        {
            get { return m_region; }
        }

        /// <summary>
        /// Must run before Start, because Start uses the sandbox and artifact IDs parsed here and
        /// UnlockAchievement needs the pending list.
        /// </summary>
        public void Awake()
        {
            m_achievementsToUnlock = new List<string>();
            InitializeProductinformation();
        }

        public void Start()
        {
            Credentials credentialsEpic = new Credentials
            {
                Type = m_loginCredentialType,
                Id = m_LoginCredentialId,
                Token = m_LoginCredentialToken
            };

            // The sandbox and artifact IDs are null here if the matching command-line arguments
            // were absent.
            m_credentialData = PlatformManager.Instance.GetEpicCredentialData(m_sandboxID, m_artifactID);

            // Create a Platform instance and intialize the singleton instance
            try
            {
                // Exceptions thrown by either init path are logged and not rethrown, so Start
                // continues; m_PlatformInterface then decides whether the helpers are created.
                m_bPlatformInitialized = false;

                if (EpicOverlaySupport.IsEnabled())
                {
                    InitWithOverlay();
                }
                else
                {
                    InitWithoutOverlay();
                }
            }
            catch (System.Exception e)
            {
                GalterixLogger.Error("EpicInitialization", $"Exception catched : {e.Message}");
            }
            finally
            {
                m_bPlatformInitialized = true;
            }

            // VeryVerbose forwards every EOS message. OnGalterixLogMessage then maps the levels
            // onto the game's logger.
            Result result = Epic.OnlineServices.Logging.LoggingInterface.SetLogLevel(LogCategory.AllCategories, LogLevel.VeryVerbose);

            if (result != Result.Success)
            {
                GalterixLogger.Error("EpicLogInterface", $"Error setting log levels to Epic games logging interface : {result}");
            }
            // From here on, SDK log messages are delivered to OnGalterixLogMessage.
            result = Epic.OnlineServices.Logging.LoggingInterface.SetCallback(OnGalterixLogMessage);

            if (result != Result.Success)
            {
                GalterixLogger.Error("EpicLogInterface", $"Error setting callback for Epic games logging interface : {result}");
            }

            // The helpers are only created with a live platform, since EpicAchievement fetches its
            // interface from it; otherwise both stay null and every UnlockAchievement call just
            // queues its name.
            if (m_PlatformInterface != null)
            {
                m_epicUser = new EpicUser(credentialsEpic);
                m_epicAchievement = new EpicAchievement();
            }

        }

        void Update()
        {
            if (m_PlatformInterface != null)
            {
                // Ticks at most once per frame and no more often than every 0.1 s; the timer
                // resets to zero, so any overshoot is dropped. With frames of 0.016 s, six frames
                // give 0.096 and the seventh reaches 0.112, which ticks and resets.
                m_PlatformTickTimer += Time.deltaTime;
                if (m_PlatformTickTimer >= m_PlatformTickInterval)
                {
                    m_PlatformTickTimer = 0.0f;
                    m_PlatformInterface.Tick();
                }
            }
        }

        void OnDestroy()
        {
            // The helpers shut down first, while the platform they use has not yet been released.
            m_epicAchievement?.OnDestroy();
            m_epicUser?.Logout();

            if (m_bPlatformInitialized)
            {
                if (m_PlatformInterface != null)
                {
                    m_PlatformInterface.Release();
                    m_PlatformInterface = null;
                }

                // Static SDK shutdown, called only after the instance has been released.
                PlatformInterface.Shutdown();
            }
            else
            {
                m_PlatformInterface = null;
            }
        }

        /// <summary>
        /// Direct path: initializes the SDK with the product name and version from the credential
        /// asset, then creates the platform with its IDs and client credentials. A failed
        /// Initialize is logged as fatal and Create is still attempted; a null platform throws, and
        /// Start catches it.
        /// </summary>
        private void InitWithoutOverlay()
        {
            Result result = PlatformInterface.Initialize(new InitializeOptions()
            {
                ProductName = m_credentialData.m_ProductName,
                ProductVersion = m_credentialData.m_ProductVersion
            });

            if (result != Result.Success)
            {
                GalterixLogger.Fatal(m_moduleDebug, $"Failed to initialize platform: {result}");
            }

            m_PlatformInterface = PlatformInterface.Create(new WindowsOptions()
            {
                ProductId = m_credentialData.m_ProductId,
                SandboxId = m_credentialData.m_SandboxId,
                DeploymentId = m_credentialData.m_DeploymentId,
                ClientCredentials = new ClientCredentials()
                {
                    ClientId = m_credentialData.m_ClientId,
                    ClientSecret = m_credentialData.m_ClientSecret
                },
            });

            if (m_PlatformInterface == null)
            {
                throw new Exception("Failed to create platform");
            }

            GalterixLogger.Info(m_moduleDebug, "Epic Online Services initialized (Without Overlay)");
        }

        /// <summary>
        /// Overlay path: takes the platform from EpicOverlaySupport instead of creating one,
        /// throwing on a failed result or a null interface so that Start logs it.
        /// </summary>
        private void InitWithOverlay()
        {
            Result result = EpicOverlaySupport.GetResult();
            if (result != Result.Success)
            {
                throw new Exception("Failed to initialize Epic Online Services (Overlay Compatible Mode).");
            }


            m_PlatformInterface = EpicOverlaySupport.GetPlatformInterface();
            if (m_PlatformInterface == null)
            {
                throw new Exception("Failed to create Epic Online Services's platform interface (Overlay Compatible Mode).");
            }

            GalterixLogger.Info(m_moduleDebug, "Epic Online Services initialized (Overlay Compatible Mode)");
        }

        /// <summary>
        /// Scans every command-line argument of the form name=value. Names match exactly and
        /// case-sensitively, unknown names and arguments without '=' are ignored, and a later
        /// duplicate overwrites an earlier one.
        /// </summary>
        private void InitializeProductinformation()
        {
            string[] commandLineArgs = Environment.GetCommandLineArgs();
            for (int i = 0; i < commandLineArgs.Length; ++i)
            {
                ParseArgumentLine(commandLineArgs[i], out string argName, out string argValue);

                switch (argName)
                {
                    case "-AUTH_LOGIN":
                        m_LoginCredentialId = argValue == "unused" ? null : argValue;
                        break;

                    case "-AUTH_PASSWORD":
                        m_LoginCredentialToken = argValue;
                        break;

                    // Only the three listed spellings change the login type; any other value keeps
                    // the current one, AccountPortal by default.
                    case "-AUTH_TYPE":
                        switch (argValue)
                        {
                            case "AccountPortal":
                                m_loginCredentialType = LoginCredentialType.AccountPortal;
                                break;

                            case "Developer":
                                m_loginCredentialType = LoginCredentialType.Developer;
                                break;

                            case "exchangecode":
                                m_loginCredentialType = LoginCredentialType.ExchangeCode;
                                break;
                        }
                        break;

                    // These command line values may be passed by the Epic Games Launcher
                    case "-epicsandboxid":
                        m_sandboxID = argValue;
                        break;

                    case "-epicapp":
                        m_artifactID = argValue;
                        break;

                    case "-epiclocale":
                        m_region = argValue;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Splits at the first '='. Example: "-epicapp=Foo" gives the name "-epicapp" and the value
        /// "Foo", and "-AUTH_TYPE=" gives an empty value. "-flag" (no '=') and "=x" ('=' at index
        /// 0) give two empty strings, which match no case in the caller.
        /// </summary>
        private void ParseArgumentLine(string arg, out string argName, out string argValue)
        {
            int equalsIndex = arg.IndexOf('=');
            if (equalsIndex <= 0)
            {
                argName = string.Empty;
                argValue = string.Empty;
                return;
            }

            argName = arg.Substring(0, equalsIndex);
            argValue = equalsIndex + 1 < arg.Length ? arg.Substring(equalsIndex + 1) : string.Empty;
        }


        /// <summary>
        /// Maps SDK levels onto GalterixLogger severities under one category; levels not listed,
        /// such as Verbose and VeryVerbose, stay at Debug. The SDK level is also written into the
        /// message text.
        /// </summary>
        private void OnGalterixLogMessage(LogMessage logMessage)
        {
            var category = "EpicLogger";
            var severity = GalterixLogger.Severity.Debug;

            switch (logMessage.Level)
            {
                case LogLevel.Fatal:
                    severity = GalterixLogger.Severity.Fatal;
                    break;
                case LogLevel.Error:
                    severity = GalterixLogger.Severity.Error;
                    break;
                case LogLevel.Warning:
                    severity = GalterixLogger.Severity.Warning;
                    break;
                case LogLevel.Info:
                    severity = GalterixLogger.Severity.Info;
                    break;
            }

            GalterixLogger.Log(severity, category, $"[EpicLogLevel: {logMessage.Level}] {logMessage.Message}");
        }

        /// <summary>
        /// With a connected user, any queued names are sent in one batch with this one and the
        /// queue is cleared; otherwise the name is only queued. Queued names go out only when a
        /// later call arrives while connected. Example: calls for A and B before login queue both,
        /// and a call for C after login sends A, B and C together.
        /// </summary>
        public void UnlockAchievement(string achievement)
        {
            if (m_epicUser != null && m_epicUser.IsConnected)
            {
                if (this.m_achievementsToUnlock.Count > 0)
                {
                    this.m_achievementsToUnlock.Add(achievement);
                    m_epicAchievement.UnlockAchievement(this.m_achievementsToUnlock.ToArray(), m_epicUser.ProductUserId);
                    this.m_achievementsToUnlock.Clear();
                }
                else
                {
                    m_epicAchievement.UnlockAchievement(new string[] { achievement }, m_epicUser.ProductUserId);
                }

            }
            else
            {
                this.m_achievementsToUnlock.Add(achievement);
            }

        }
    }
}
