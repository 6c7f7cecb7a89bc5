/*
 * Links Unity lifecycle callbacks to analytics and debug tooling. Awake may create a console, and
 * Update pumps its log messages every frame. Focus and pause callbacks feed one active flag. On
 * each change, that flag's setter logs boot or resume events, starts or stops a ten-minute
 * heartbeat timer, and checks notifications. Separately, five quick clicks in the top-right corner
 * toggle a set of debug tabs in the community hub. Subclasses customise behaviour through the
 * virtual Steam agent factory, analytics properties, extra debug tabs, Start and
 * OnApplicationQuit.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using System;
using System.Timers;
using System.Diagnostics;

using TorsaNix.UserInterface;

using static TorsaNix.Analytics.AnalyticsEvents;
using static TorsaNix.Analytics.APP_BOOT;
using TorsaNix.Analytics;
using TorsaNix.Utils;
using TorsaNix.Store;

namespace TorsaNix.Foundation
{
    public class CoreApplicationDelegate : MonoBehaviour
    {
        const string _documentation = "<b><color=#ffdc00ff>/!\\</color></b> You should subclass <b>CoreApplicationDelegate</b> and replace this component <b><color=#ffdc00ff>/!\\</color></b>";
        const string _kModuleName = "CoreApplicationDelegate";

        /// <summary>
        /// Stays null unless the console was enabled at Awake, so every use goes through a
        /// null-conditional call.
        /// </summary>
        public Console Console { get; private set; } = null;

        public DebugToolsParameters debugToolsParameters;

        bool _booted = false;
        bool _isApplicationActive = false;

        Timer _logHeartbeatEventTimer = null;

        int _debugToolsClickCount = 0;
        List<CommunityHubContent> _communityHubDebugContents = null;
        ConsoleContent _consoleContent = null;
        OnlineCommandRoomContent _onlineCommandRoomContent = null;
        ScalableServerLogContent _scalableServerLogContent = null;
        AnalyticsLogContent _analyticsLogContent = null;

        void Awake()
        {
            // A missing parameters asset is treated as disabled through the ?? false fallback; the
            // same pattern guards every debug feature below.
            if (debugToolsParameters?.enableConsole ?? false)
            {
                Console = new Console(debugToolsParameters.consoleSize);
                Console.StartListening();
            }
        }

        protected virtual void Start()
        {
            // The backing field starts false, so this first assignment is a real change and runs
            // the boot path in the setter.
            _IsApplicationActive = true;
        }

        void Update()
        {
            // Runs once per frame on the Unity main thread, so messages gathered by the console
            // since the previous frame are handled there.
            Console?.HandleThreadedLogMessages();
            DetectDebugToolsActivationToggle();
        }

        /// <summary>
        /// The default implementation returns a FacepunchAgent; override it to supply a different
        /// ISteamAgent.
        /// </summary>
        public virtual ISteamAgent CreateSteamAgent()
        {
            return new FacepunchAgent() as ISteamAgent;
        }

        void OnApplicationFocus(bool hasFocus)
        {
            AsmoLogger.Info(_kModuleName, $"OnApplicationFocus hasFocus:{hasFocus}");

            // Focus and pause both drive the same flag, and the setter ignores values that match
            // the current state, so overlapping callbacks act only once.
            _IsApplicationActive = hasFocus;
        }

        void OnApplicationPause(bool pause)
        {
            AsmoLogger.Info(_kModuleName, $"OnApplicationPause pause:{pause}");

            _IsApplicationActive = !pause;
        }

        bool _IsApplicationActive
        {
            get
            {
                return _isApplicationActive;
            }
            set
            {
                // Only transitions do any work. For example, focus(true) followed by pause(false)
                // sets true twice, and the second call returns here.
                if (_isApplicationActive == value) return;
                _isApplicationActive = value;

                if (_isApplicationActive)
                {
                    AsmoLogger.Info(_kModuleName, $"Set IsApplicationActive booted:{_booted}");

                    // The first activation always logs. After that, desktop skips logging and
                    // timer restart, while other platforms log a resume and restart the timer on
                    // every regain.
                    if (!_booted || !CoreApplication.Instance.Preferences.IsDesktop) // On Desktop, we should not log boot event when going back to Desktop from game
                    {
                        SetAnalyticsEventProperties();
                        // _booted is still false on the first pass, so that event reports boot.
                        // Every later one reports resume.
                        LogAppBootEvent(_booted ? APP_BOOT.launch_method.resume : APP_BOOT.launch_method.boot);
                        _booted = true;

                        // This does nothing if a timer already exists, so repeated activations
                        // never stack timers.
                        StartLogHeartbeatEventTimer();
                    }

                    // Runs on every activation, whatever the platform or boot state.
                    CoreApplication.Instance.PushNotificationManager.CheckSelectedNotification();
                }
                else
                {
                    if (!CoreApplication.Instance.Preferences.IsDesktop) // On Desktop, we should not stop Heartbeat event timer when going back to Desktop from game
                    {
                        StopLogHeartbeatEventTimer();
                    }
                }
            }
        }

        protected virtual void OnApplicationQuit()
        {
            Console?.StopListening();
        }

        protected virtual void SetAnalyticsEventProperties()
        {
            CoreApplication.Instance.AnalyticsManager.SetFirstParty("Steam");
            // If either SteamManager.Instance or Me is null, the user id passed is null.
            CoreApplication.Instance.AnalyticsManager.SetUserIdFirstParty(SteamManager.Instance?.Me?.PartnerUser);
        }

        #region Timer

        void StartLogHeartbeatEventTimer()
        {
            if (_logHeartbeatEventTimer == null)
            {
                // System.Timers.Timer raises Elapsed on a thread-pool thread, so
                // LogHeartbeatEventTimerElapsed runs off the Unity main thread.
                _logHeartbeatEventTimer = new Timer(10 * 60 * 1000); // fire every 10 minutes, in ms;
                _logHeartbeatEventTimer.Elapsed += LogHeartbeatEventTimerElapsed;
                _logHeartbeatEventTimer.Enabled = true;
            }
        }

        void StopLogHeartbeatEventTimer()
        {
            if (_logHeartbeatEventTimer != null)
            {
                _logHeartbeatEventTimer.Stop();
                _logHeartbeatEventTimer.Dispose();
                // Clearing the field lets the next StartLogHeartbeatEventTimer build a fresh
                // timer.
                _logHeartbeatEventTimer = null;
            }
        }

        void LogHeartbeatEventTimerElapsed(object sender, ElapsedEventArgs e)
        {
            AnalyticsEvents.LogHeartbeatEvent(null);
        }

        #endregion

        #region Debug Tools

        void DetectDebugToolsActivationToggle()
        {
            // Activation by clicking is opt-in through useStandardActivation.
            if (!(debugToolsParameters?.useStandardActivation ?? false)) return;

            if (Input.GetMouseButtonDown(0))
            {
                var _mousePosition = Input.mousePosition;

                // Positions are normalised to screen size, and Unity's mouse origin is
                // bottom-left, so this is the top-right 20% in both axes. On a 1920x1080 screen
                // that means x > 1536 and y > 864.
                if (_mousePosition.x / Screen.width > 0.8f && _mousePosition.y / Screen.height > 0.8f)
                {
                    // If more than one second has passed since the first click of the current run,
                    // the count resets. All five clicks must therefore land within one second of
                    // the first.
                    if ((DateTime.Now - _debugToolsFirstClickStartTime).TotalMilliseconds > 1000)
                    {
                        _debugToolsClickCount = 0;
                    }

                    if (_debugToolsClickCount == 0)
                    {
                        _debugToolsFirstClickStartTime = DateTime.Now;
                    }

                    _debugToolsClickCount++;

                    // The fifth click toggles the debug tabs and resets the count, so a sixth
                    // click starts a new run.
                    if (_debugToolsClickCount >= 5)
                    {
                        _debugToolsClickCount = 0;
                        ToggleCommunityHubDebugContent();
                    }

                }

            }
        }

        /// <summary>
        /// Whether the tabs count as displayed depends only on the list being non-null;
        /// HideCommunityHubDebugContent clears it.
        /// </summary>
        public bool IsCommunityHubDebugContentDisplayed { get { return _communityHubDebugContents != null; } }

        void CreateCommunityHubDebugContents()
        {
            // Each display builds new content instances in a fixed order: console, command room,
            // server log, analytics.
            _communityHubDebugContents = new List<CommunityHubContent>();

            if (debugToolsParameters?.enableConsole ?? false)
            {
                _consoleContent = new ConsoleContent();
                _communityHubDebugContents.Add(_consoleContent);
            }

            if (debugToolsParameters?.enableOnlineCommandRoom ?? false)
            {
                _onlineCommandRoomContent = new OnlineCommandRoomContent();
                _communityHubDebugContents.Add(_onlineCommandRoomContent);
            }

            if (debugToolsParameters?.enableScalableServerLog ?? false)
            {
                _scalableServerLogContent = new ScalableServerLogContent();
                _communityHubDebugContents.Add(_scalableServerLogContent);
            }

            if (debugToolsParameters?.enableAnalytics ?? false)
            {
                _analyticsLogContent = new AnalyticsLogContent();
                _communityHubDebugContents.Add(_analyticsLogContent);
            }

            // This hook runs after the built-in tabs are created and before any are added to the
            // hub, so a subclass can append its own tabs to the list.
            AddCommunityHubDebugContents(_communityHubDebugContents);
        }

        protected virtual void AddCommunityHubDebugContents(List<CommunityHubContent> communityHubDebugContents)
        {
        }

        public void DisplayConsoleContent()
        {
            // The coroutine runs on CoreApplication.Instance rather than on this component.
            CoreApplication.Instance.StartCoroutine(_DisplayConsoleContent());
        }

        IEnumerator _DisplayConsoleContent()
        {
            if (debugToolsParameters?.enableConsole ?? false)
            {
                var coreApplication = CoreApplication.Instance;
                coreApplication.CoreApplicationDelegate.DisplayCommunityHubDebugContent();
                // Waiting one frame after display, which may launch the hub, means the tab is
                // selected on the next frame. If the tabs were already shown, display returns
                // early and the existing console tab is selected.
                yield return null;

                coreApplication.CommunityHub.CommunityHubLayout.SelectTabContent(_consoleContent);
            }
        }

        public void DisplayScalableServerLogContent()
        {
            CoreApplication.Instance.StartCoroutine(_DisplayScalableServerLogContent());
        }

        IEnumerator _DisplayScalableServerLogContent()
        {
            if (debugToolsParameters?.enableScalableServerLog ?? false)
            {
                var coreApplication = CoreApplication.Instance;
                coreApplication.CoreApplicationDelegate.DisplayCommunityHubDebugContent();
                yield return null;

                // If the server log tab is disabled, this reference was never set and the
                // coroutine skips this step.
                coreApplication.CommunityHub.CommunityHubLayout.SelectTabContent(_scalableServerLogContent);
            }
        }

        public void ToggleCommunityHubDebugContent()
        {
            if (IsCommunityHubDebugContentDisplayed)
            {
                HideCommunityHubDebugContent();
            }
            else
            {
                DisplayCommunityHubDebugContent();
            }
        }

        public void DisplayCommunityHubDebugContent()
        {
            // This guard prevents the same tabs from being added to the hub twice.
            if (IsCommunityHubDebugContentDisplayed) return;

            CreateCommunityHubDebugContents();

            // The hub is launched before the tabs are added to it.
            if (!CoreApplication.Instance.CommunityHubLauncher.IsCommunityHubLaunched)
            {
                CoreApplication.Instance.CommunityHubLauncher.LaunchCommunityHub();
            }

            var communityHub = CoreApplication.Instance.CommunityHub;
            foreach (var content in _communityHubDebugContents)
            {
                communityHub.AddContent(content);
            }
        }

        public void HideCommunityHubDebugContent()
        {
            if (!IsCommunityHubDebugContentDisplayed) return;

            var communityHub = CoreApplication.Instance.CommunityHub;
            foreach (var content in _communityHubDebugContents)
            {
                communityHub.RemoveContent(content);
            }

            // Clearing every reference makes IsCommunityHubDebugContentDisplayed false, so the
            // next display rebuilds all the tabs.
            _consoleContent = null;
            _onlineCommandRoomContent = null;
            _scalableServerLogContent = null;
            _analyticsLogContent = null;
            _communityHubDebugContents = null;
        }

        public static void RevealInFinder(string path)
        {
            // Forward slashes become backslashes, and explorer.exe with /select opens the
            // containing folder with the item highlighted. This works only where explorer.exe
            // exists.
            string winpath = path.Replace("/", "\\"); //for Windows
            Process.Start("explorer.exe", "/select," + winpath);
        }

        /// <summary>
        /// This is set when the component is constructed; the very first click run compares against
        /// this value.
        /// </summary>
        DateTime _debugToolsFirstClickStartTime = DateTime.Now;

        #endregion
    }
}
