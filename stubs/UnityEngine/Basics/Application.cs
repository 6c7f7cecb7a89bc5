// Stand-in for UnityEngine.Application (Unity engine): the running player's paths, identity, platform
// and life. Quit and OpenURL do not leave the process: they record the request for the host to read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceivedThreaded;
        public static event Action quitting;

        private static readonly List<string> s_OpenedURLs = new List<string>();

        /// <summary>Set once Quit was called: the host reads it and ends the frame loop (stand-in only).</summary>
        public static bool isQuitRequested { get; private set; }
        /// <summary>The exit code given to Quit (stand-in only).</summary>
        public static int quitExitCode { get; private set; }
        /// <summary>The URLs handed to OpenURL, in order (stand-in only).</summary>
        public static IReadOnlyList<string> openedURLs { get { return s_OpenedURLs; } }

        public static int targetFrameRate { get; set; } = -1;
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }

        public static string productName
        {
            // Gives the entry assembly's name, or "Player" when there is none, where Unity returns
            // the product name set in Player Settings.
            get { Assembly entry = Assembly.GetEntryAssembly(); return entry != null ? entry.GetName().Name : "Player"; }
        }

        public static string identifier { get { return "com.DefaultCompany." + productName.Replace(" ", ""); } }

        public static string version
        {
            get
            {
                Assembly entry = Assembly.GetEntryAssembly();
                Version v = entry == null ? null : entry.GetName().Version;
                // Uses the entry assembly's version cut to three parts, or "1.0.0" when there is
                // none, where Unity returns the version set in Player Settings.
                return v == null ? "1.0.0" : v.ToString(3);
            }
        }

        /// <summary>
        /// Always this fixed string, where Unity gives the running engine's version.
        /// </summary>
        public static string unityVersion { get { return "stand-in"; } }

        public static RuntimePlatform platform
        {
            // Only the three desktop player values come back here, while Unity also reports
            // editors and mobile platforms.
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return RuntimePlatform.WindowsPlayer;
                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) return RuntimePlatform.OSXPlayer;
                return RuntimePlatform.LinuxPlayer;
            }
        }

        public static NetworkReachability internetReachability
        {
            get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        /// <summary>A folder under the user's home, or the folder named by TM_PERSISTENT_DATA_PATH.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("TM_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", productName);
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static string consoleLogPath { get { return Path.Combine(persistentDataPath, "Player.log"); } }

        public static void Quit() { Quit(0); }

        public static void Quit(int exitCode)
        {
            if (isQuitRequested) return;
            isQuitRequested = true;
            quitExitCode = exitCode;
            quitting?.Invoke();
        }

        public static void OpenURL(string url) { s_OpenedURLs.Add(url); }

        internal static void RaiseLogMessage(string condition, string stackTrace, LogType type)
        {
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
        }
    }
}
