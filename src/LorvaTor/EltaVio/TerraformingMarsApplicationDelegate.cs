/*
 * Game-specific application delegate that configures the shared core application and reacts to its
 * events. Start applies the runtime configuration (debug tools, log level, server environment),
 * tags crash reports with the user ID and launches the store. Store notifications refresh an
 * analytics property that lists owned expansions. OnEnable wires up hub layout, language sync from
 * I2 into the core localization manager, and remote game notifications. A turn notification for
 * the signed-in player goes online, fetches the game's status, waits for the main screens and
 * leaves any other open game. It then joins the notified game and loads its scene once the server
 * reports that the game started.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TorsaNix.Network;
using TorsaNix.Network.ScalableServer;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.ScreenModule;
using TorsaNix.Foundation;
using TorsaNix.Store;
using TorsaNix.Utils;
using UnityEngine;
using com.zenmerix.async;
using I2.Loc;
using static TorsaNix.Utils.AsmoLogger;
using TorsaNix.Foundation.Localization;
using TorsaNix.UserInterface;
using TorsaNix.Network.RestApi;
using Object = UnityEngine.Object;

namespace LorvaTor.EltaVio
{
    public class TerraformingMarsApplicationDelegate : CoreApplicationDelegate
    {
        private const string _kModuleName = "TerraformingMarsApplicationDelegate";

        #region Properties

        private StoreManager _storeManager;
        public StoreManager StoreManager
        {
            get => _storeManager;
        }

        /// <summary>
        /// Bit flags for hub content pages; _UpdateCommunityHubContent adds or removes a page
        /// depending on whether its bit is set in the current value.
        /// </summary>
        [Flags]
        public enum CommunityHubDisplayedContentType
        {
            Empty = 0,
        }
        private CommunityHubDisplayedContentType _communityHubDisplayedContent;
        public CommunityHubDisplayedContentType CommunityHubDisplayedContent
        {
            // Write-only; every assignment reapplies the hub layout.
            set
            {
                _communityHubDisplayedContent = value;
                _UpdateCommunityHubContents();
            }
        }


        [SerializeField]
        private RuntimeConfig _runtimeConfig;
        /// <summary>
        /// Reads whichever configuration the runtime config currently selects, at the moment of
        /// each access.
        /// </summary>
        public RuntimeConfig.Configuration Configuration
        {
            get { return _runtimeConfig.CurrentConfiguration; }
        }

        public TFM.PostProcessQualitySettings PostProcessQualitySettings
        {
            get
            {
                // Looked up on each access rather than cached.
                return GetComponent<TFM.PostProcessQualitySettings>();
            }
        }

        #endregion

        #region Initialize and Declare

        private void OnEnable()
        {
            // Layout is applied now and again on each hub start; the update returns early while
            // the hub is not launched.
            CoreApplication.Instance.CommunityHubLauncher.communityHubDidStart += _UpdateCommunityHubContents;
            _UpdateCommunityHubContents();

            I2.Loc.LocalizationManager.OnLocalizeEvent += _UpdateCurrentLanguage;

            // Keeps the device screen from dimming from this point on.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            //Launch all listeners
            //Remote notification (Started Game; Played Card, Projects, Action; ETC...)
            CoreApplication.Instance.NotificationCenter.AddObserver(this, "ScalableServerNotification", (Notification notif) =>
            {
                // Anything posted under this name is cast directly, so it must be a
                // ScalableServerNotification or the cast throws.
                ScalableServerNotification scalableServerNotification = (ScalableServerNotification)notif;
                HandleRemoteGameNotification(scalableServerNotification.GameNotification);
            });
        }

        private void OnDisable()
        {
            // Unsubscribing is skipped while the core application is quitting.
            if (CoreApplication.IsQuitting)
                return;

            CoreApplication.Instance.CommunityHubLauncher.communityHubDidStart -= _UpdateCommunityHubContents;
            I2.Loc.LocalizationManager.OnLocalizeEvent -= _UpdateCurrentLanguage;
            CoreApplication.Instance.NotificationCenter.RemoveObserver(this); //remove all observers
        }

        protected override void Start()
        {
            // DebugTools / communityHub Contents: set before the base start logs the boot event,
            // so that event reaches the analytics log the debug tools enable.
            debugToolsParameters = Configuration.debugToolsParameters;

            base.Start();


            // Logging -------------------
            AsmoLogger.GlobalLogLevel = Configuration.logLevel;

            // Setup Networking ------------
            CoreApplication.Instance.NetworkParameters.ScalableServerEnvironment = Configuration.scalableServerEnvironment;

            // Only non-null user details are written to crash report metadata, keyed by the user's
            // ID.
            CoreApplication.Instance.OAuthGate.OnUserDetailsUpdated += (User userInfo) =>
            {
                if (userInfo != null)
                {
                    UnityEngine.CrashReportHandler.CrashReportHandler.SetUserMetadata("AsmodeeID", userInfo.UserId.ToString());
                }
            };

            // Shop
            _storeManager = GetComponent<StoreManager>();
            // The observers and the first analytics update are set up only when this call launches
            // the store; if the store was already initialised, none of them are added.
            if(! StoreManager.Initialised)
            {
                StoreManager.Launch();
                CoreApplication.Instance.NotificationCenter.AddObserver(this,"StoreManagerOnInitializeFailedNotification"  , OnShopUpdated);
                CoreApplication.Instance.NotificationCenter.AddObserver(this,"StoreManagerProcessPurchaseNotification", OnShopUpdated);
                CoreApplication.Instance.NotificationCenter.AddObserver(this,"StoreManagerTransactionRestorationNotification",OnShopUpdated);
                // Called once right away so the analytics property reflects the store without
                // waiting for a notification; the handler does not read its argument.
                OnShopUpdated(null);
            }
        }

        /// <summary>
        /// Hides the base Instance and casts the core application's delegate, so the cast throws if
        /// that delegate is of another type.
        /// </summary>
        public static new TerraformingMarsApplicationDelegate Instance
        {
            get
            {
                return (TerraformingMarsApplicationDelegate) CoreApplication.Instance.CoreApplicationDelegate;
            }
        }

        #endregion



        #region Community

        private void _UpdateCommunityHubContents()
        {
            // Nothing to configure until the hub is launched; the hub-start subscription calls
            // this again later.
            if(!CoreApplication.Instance.CommunityHubLauncher.IsCommunityHubLaunched)
                return;
            
            var communityHub = CoreApplication.Instance.CommunityHub;

            // Community Hub Layout
            var layout                                      = communityHub.CommunityHubLayout;
            layout.TabBarAlignment                               = TabBar.TabAlignment.Top | TabBar.TabAlignment.Left;
            layout.regularAspectRatioLimitHorizontal        = 2f;
            // (float)512 / 1024 gives 0.5; the cast keeps the division from being integer division
            // to 0.
            layout.regularAspectRatioLimitVertical          = (float) 512 / 1024;
            layout.compactAspectRatioLimitHorizontal        = 2f;
            layout.compactAspectRatioLimitVertical          = (float) 512 / 1024;
        }

        private void _UpdateCommunityHubContent(CommunityHubDisplayedContentType contentType, CommunityHubContent content)
        {
            var communityHub = CoreApplication.Instance.CommunityHub;

            // A nonzero AND means this content's bit is set: the content is added if missing. A
            // cleared bit removes the content if it is shown.
            if ((_communityHubDisplayedContent & contentType) != 0)
            {
                if (! communityHub.CommunityHubContents.Contains(content))
                    communityHub.AddContent(content);
            }
            else
            {
                if (communityHub.CommunityHubContents.Contains(content))
                    communityHub.RemoveContent(content);
            }
        }

        #endregion

        #region Events

        private void OnShopUpdated(Notification notification)
        {
            //Apply owned DLCs
            List<string> ownedDLCsProductIdentifier = new List<string>();
            // Extensions are sorted with the game's comparer before unlocked IDs are collected, so
            // the analytics string follows that order.
            List<GameExtension> gameExtensionList = _storeManager.GetGameExtensionListAndSort(new TMGameExtension.Comparer());

            foreach (GameExtension gameExtension in gameExtensionList)
            {
                if (gameExtension.IsUnlocked())
                {
                    ownedDLCsProductIdentifier.Add(gameExtension.ID);
                }
            }

            Dictionary<string, object> properties = new Dictionary<string, object>();
            // With no extensions the property is null; with extensions but none unlocked it is an
            // empty string. Example: unlocked IDs A and C give "A,C".
            string ownedDlcAnalyticValue = gameExtensionList.Count > 0 ? string.Join(",", ownedDLCsProductIdentifier) : null;
            properties.Add("dlc_owned", ownedDlcAnalyticValue);

            CoreApplication.Instance.AnalyticsManager.SetUserProperties(properties);
        }
        #endregion

        #region Localization
        private void _UpdateCurrentLanguage()
        {
            //Get Language from game
            string gameLanguage = I2.Loc.LocalizationManager.CurrentLanguageCode;

            // Stays unknown if no language matches.
            TorsaNix.Foundation.Localization.LocalizationManager.Language coreAppLanguage = TorsaNix.Foundation.Localization.LocalizationManager.Language.unknown;
            //Search corresponding language to convert Game Language into an understandable language for AsmodeeCore

            try{
                // Takes the first core language whose name starts with the game's language code.
                foreach (TorsaNix.Foundation.Localization.LocalizationManager.Language tempLanguage in (TorsaNix.Foundation.Localization.LocalizationManager.Language[])Enum.GetValues(typeof(TorsaNix.Foundation.Localization.LocalizationManager.Language)))
                {
                    if (tempLanguage.ToString().StartsWith(gameLanguage))
                    {
                        coreAppLanguage = tempLanguage;
                        break;
                    }
                }

                // An exact name match replaces the prefix result. If the parse throws, the empty
                // catch keeps the prefix result, or unknown if there was none.
                coreAppLanguage = (TorsaNix.Foundation.Localization.LocalizationManager.Language)Enum.Parse(typeof(TorsaNix.Foundation.Localization.LocalizationManager.Language), gameLanguage);
            }catch{
            }
            //Apply the language
            CoreApplication.Instance.LocalizationManager.CurrentLanguage = coreAppLanguage;
        }
        #endregion

        #region RemoteNotification

        public void HandleRemoteGameNotification(GameNotification gameNotification)
        {
            // Declared before it is assigned so the lambda can unsubscribe itself from the
            // hub-start event and run only once.
            Action goOnline = null;
            goOnline = () =>
            {
                CoreApplication.Instance.CommunityHubLauncher.communityHubDidStart -= goOnline;
                CoreApplication.Instance.CommunityHub.RequireOnlineStatus(typeof(InternetConnectionWithScalableServerConnectionRequiredStatus), () => {
                    // Only turn notifications lead to opening a game; all others stop here after
                    // going online.
                    if (!(
                        gameNotification.Event == GameNotification.Types.Event.YourTurn ||
                        gameNotification.Event == GameNotification.Types.Event.YourTurnRobot ||
                        gameNotification.Event == GameNotification.Types.Event.YourTurnInvite
                    ))
                        return;

                    long gameId = gameNotification.GameId;
                    int receiverDowID = gameNotification.RecipientDowId;
                    // Compares the notification's recipient with the signed-in player's ID, so a
                    // notification for another account is not opened.
                    if (receiverDowID != CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.AuthenticatedPlayer.WWWId)
                    {
                        AsmoLogger.Warning(_kModuleName, $"Receive a notification not for the current user ({receiverDowID})", null);
                        return;
                    }

                    CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.GetGameInformation((ErrorCode? errorCode, com.zenmerix.async.StatusReport statusReport) =>
                    {
                        // Stops when an error code came back; the message is built lazily and
                        // shows the game ID in hexadecimal.
                        if (!AsmoTester.Test(                                                                                                       !errorCode.HasValue, AsmoLogger.Severity.Error, _kModuleName, new AsmoLogger.LazyString(() => $"Failed to get information for game #{gameId:X} ({errorCode.Value})"))) return;
                
                        // Runs as a coroutine because the screens and the game connection it waits
                        // for may not exist yet.
                        CoreApplication.ExecuteCoroutine(WaitForMainScreenThenDisplayGame(statusReport), false);
                    }, gameId);
                }, () =>
                {
                    AsmoLogger.Error(_kModuleName, "Failed to obtain online status");
                });
            };

            if (CoreApplication.Instance.CommunityHubLauncher.IsCommunityHubLaunched)
                goOnline();
            else
                CoreApplication.Instance.CommunityHubLauncher.communityHubDidStart += goOnline;
        }

        private IEnumerator WaitForMainScreenThenDisplayGame(StatusReport statusReport)
        {
            // Polls once per frame until the screen manager exists.
            while (!ScreenManager.IsInstantiated)
                yield return null;

            var screenManager = ScreenManager.Instance;

            //Wait for background screen automatically display by screen manager
            var backgroundScreen = screenManager.GetScreen(EScreen.BackgroundScreen) as BackgroundScreen;
            // If no background screen is registered, the wait for its intro is skipped.
            if (backgroundScreen != null)
                while(!backgroundScreen.IsIntroCompleted)
                    yield return null;


            var gameManager = GameManager.Instance;
            var currentGame = gameManager.Game;
            if (currentGame != null)
            {
                // The notified game is already open, so nothing is quit or joined.
                if (currentGame.GameInfo.GameID == statusReport.GameId)
                    yield break; //You watch the game already
                
                currentGame.QuitGame(false,EScreen.BackgroundScreen);
            }

            //Wait for game to be ready
            while (!AsmodeeManager.Instance.ServerConnectionHandler.IsStartedGame(statusReport.GameId))
                yield return null;

            //Subscribe GameStartEvent and JoinGameDenied
            AsmodeeManager.Instance.ServerConnectionHandler.GameStartEvent += OnGameStarted;
            // After polling each frame until the handler reports the game started, both handlers
            // are attached before JoinGame so either result finds them subscribed.
            AsmodeeManager.Instance.ServerConnectionHandler.JoinGameDenied += ServerConnectionHandlerOnJoinGameDenied;
            AsmodeeManager.Instance.ServerConnectionHandler.JoinGame(statusReport.GameId, "");
        }

        private void ServerConnectionHandlerOnJoinGameDenied(com.zenmerix.async.LobbyJoinDeniedRequest.Types.JoinError obj)
        {
            // A denied join detaches both handlers, so a later join subscribes them again cleanly.
            AsmodeeManager.Instance.ServerConnectionHandler.GameStartEvent -= OnGameStarted;
            AsmodeeManager.Instance.ServerConnectionHandler.JoinGameDenied -= ServerConnectionHandlerOnJoinGameDenied;
        }

        private void OnGameStarted(GameConfigurationData aGameConfiguration)
        {
            // Detaches itself so the start event is handled only for this join.
            AsmodeeManager.Instance.ServerConnectionHandler.GameStartEvent -= OnGameStarted;

            // Marks the launch as a resume before the scene loads.
            AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.LaunchMethod = ELaunchMethod.resume;

            TM_AmplitudeManager.Instance.LogTableStartEvent();
            GameManager.Instance.LoadGamescene(() =>
            {
                // For a game that is not online, the background and main menu screens are hidden
                // once the scene has loaded.
                if(!AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.IsOnline)
                {
                    ScreenManager.Instance.HideScreen(EScreen.BackgroundScreen, false);
                    ScreenManager.Instance.HideScreen(EScreen.MainMenuScreen, false);
                }
            });
        }

        #endregion

        protected override void AddCommunityHubDebugContents(List<CommunityHubContent> communityHubDebugContents)
        {
            // Each debug page is added only when its flag is set; a null parameter object adds
            // none of them.
            if (debugToolsParameters?.enableApplicationTools ?? false)
            {
                var applicationToolsContent = new ApplicationToolsContent();
                communityHubDebugContents.Add(applicationToolsContent);
            }

            if (debugToolsParameters?.enableGameSetupEditor ?? false)
            {
                var gameSetupEditorContent = new GameSetupEditorContent();
                communityHubDebugContents.Add(gameSetupEditorContent);
            }

            if (debugToolsParameters?.enableInGameHacker ?? false)
            {
                var inGameHackerContent = new InGameHackerContent();
                communityHubDebugContents.Add(inGameHackerContent);
            }
        }

        protected override void SetAnalyticsEventProperties()
        {
            CoreApplication.Instance.AnalyticsManager.SetFirstParty("GoG");
        }
    }
}
