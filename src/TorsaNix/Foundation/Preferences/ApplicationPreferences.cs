/*
 * Tracks the screen size and derives a display mode from the platform and the physical screen
 * size, raising an event when either one changes. The stored width and height start at zero and
 * InterfaceDisplayMode starts as Unknown. As a result, the first Refresh raises both events for
 * any non-empty screen.
 */
using System;
using UnityEngine;

namespace TorsaNix.Foundation.Preferences
{
    /// <summary>
    /// Device-dependent interface settings; Refresh, called each frame by CoreApplication, raises
    /// the events when the screen's aspect or the display mode changes.
    /// </summary>
    public class ApplicationPreferences
    {
        /// <summary>
        /// Diagonal, in inches, below which a handheld counts as Small.
        /// </summary>
        private const float _kSmallScreenMaxInches = 7.0f;

        private int _screenWidth;
        private int _screenHeight;

        public event Action InterfaceDisplayModeDidChange;
        public event Action AspectDidChange;

        public DisplayMode InterfaceDisplayMode { get; private set; } = DisplayMode.Unknown;

        public bool IsDesktop
        {
            get
            {
                // Editor platforms count as desktop, so in the editor the mode is always Big.
                switch (Application.platform)
                {
                    case RuntimePlatform.WindowsPlayer:
                    case RuntimePlatform.WindowsEditor:
                    case RuntimePlatform.OSXPlayer:
                    case RuntimePlatform.OSXEditor:
                    case RuntimePlatform.LinuxPlayer:
                    case RuntimePlatform.LinuxEditor:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public void Refresh()
        {
            if (Screen.width != _screenWidth || Screen.height != _screenHeight)
            {
                _screenWidth = Screen.width;
                _screenHeight = Screen.height;
                AspectDidChange?.Invoke();
            }

            DisplayMode displayMode = _ComputeDisplayMode();
            // Compared with the last mode, so the event fires only on a change and not every
            // frame.
            if (displayMode != InterfaceDisplayMode)
            {
                InterfaceDisplayMode = displayMode;
                InterfaceDisplayModeDidChange?.Invoke();
            }
        }

        //! Desktops are Big; handhelds go by the screen's diagonal, Regular when the dpi is unknown
        private DisplayMode _ComputeDisplayMode()
        {
            if (IsDesktop)
                return DisplayMode.Big;

            // Screen.dpi is 0 when Unity cannot read it; this guard also keeps it out of the
            // division below.
            if (Screen.dpi <= 0)
                return DisplayMode.Regular;

            // Example: 720 by 1280 pixels at 320 dpi gives 2.25 by 4 inches and a diagonal of
            // about 4.59, which is Small.
            float widthInches = Screen.width / Screen.dpi;
            float heightInches = Screen.height / Screen.dpi;
            float diagonal = Mathf.Sqrt(widthInches * widthInches + heightInches * heightInches);
            return diagonal < _kSmallScreenMaxInches ? DisplayMode.Small : DisplayMode.Regular;
        }
    }
}
