// Stand-in for UnityEngine.Screen and Resolution (Unity engine): the display's size, resolutions and
// full-screen state that SetResolution changes, kept as the engine keeps them, in the player's preferences
// (PlayerPrefs), so the next start finds them again; nothing is shown.
using System;

namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }

        public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        private const string WIDTH_KEY = "Screenmanager Resolution Width";
        private const string HEIGHT_KEY = "Screenmanager Resolution Height";
        private const string FULL_SCREEN_KEY = "Screenmanager Is Fullscreen mode";

        private static readonly Resolution[] s_Resolutions =
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1366, height = 768, refreshRate = 60 },
            new Resolution { width = 1600, height = 900, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 }
        };

        public static int width { get { return PlayerPrefs.GetInt(WIDTH_KEY, 1920); } private set { PlayerPrefs.SetInt(WIDTH_KEY, value); } }
        public static int height { get { return PlayerPrefs.GetInt(HEIGHT_KEY, 1080); } private set { PlayerPrefs.SetInt(HEIGHT_KEY, value); } }
        /// <summary>
        /// Always 96 here; Unity reports the display's actual DPI, or 0 when it cannot determine
        /// it.
        /// </summary>
        public static float dpi { get { return 96f; } }
        public static bool fullScreen { get { return PlayerPrefs.GetInt(FULL_SCREEN_KEY, 1) == 1; } set { PlayerPrefs.SetInt(FULL_SCREEN_KEY, value ? 1 : 0); } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
        /// <summary>
        /// Always these four 60 Hz entries; Unity lists the modes the monitor supports.
        /// </summary>
        public static Resolution[] resolutions { get { return (Resolution[])s_Resolutions.Clone(); } }

        /// <summary>
        /// Applies at once and ignores preferredRefreshRate; Unity uses the requested rate where it
        /// can and switches only after the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }
}
