/*
 * An editor-created asset that holds switches and sizes for the debug tools.
 * ConsoleContentController reads trackKeyValueStoreUsage to decide whether the key-value store
 * button is shown.
 */
using UnityEngine;

namespace TorsaNix.UserInterface
{
    [CreateAssetMenu(menuName = "Nordadex.net/DebugToolsParameters")]
    public class DebugToolsParameters : ScriptableObject
    {
        [Tooltip("Rage click on the top right corner." +
                 "\nIf set to \"false\" call CoreApplicationDelegate.DisplayCommunityHubDebugContent.")]
        public bool useStandardActivation;
        
        [Header("Console")]
        public bool enableConsole;
        public bool showConsoleOnError;
        /// <summary>
        /// When false or when no parameters asset is set, the console hides its key-value store
        /// button.
        /// </summary>
        public bool trackKeyValueStoreUsage;

        [Header("Online Command Room")]
        public bool enableOnlineCommandRoom;
        
        [Header("Scalable Server Log")]
        public bool enableScalableServerLog;
        public bool showScalableServerLogOnError;

        [Header("Analytics")]
        public bool enableAnalytics;
        
        [Header("Application Tools")]
        public bool enableApplicationTools;
        
        [Header("Game Setup Editor")]
        public bool enableGameSetupEditor;
        
        [Header("In-Game Hacker")]
        public bool enableInGameHacker;
        
        /// <summary>
        /// Entry counts for the console, scalable server log and analytics log, each defaulting to
        /// 1000.
        /// </summary>
        public int consoleSize = 1000;
        public int scalableServerLogSize = 1000;
        public int analyticsLogSize = 1000;
    }
}
