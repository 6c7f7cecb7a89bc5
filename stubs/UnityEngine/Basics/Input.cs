// Stand-in for UnityEngine.Input, Touch, TouchPhase and KeyCode (Unity engine): input state that the
// host sets between frames (keys, mouse buttons and position, axes, touches) and the game reads.
// A press or release set before a frame shows in GetKeyDown/GetKeyUp… during that frame only.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Tab = 9,
        Return = 13,
        Escape = 27,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        // For each key or button held or last released: the frame of its last change, and whether it is down.
        private static readonly Dictionary<KeyCode, (int Frame, bool Down)> s_Keys = new Dictionary<KeyCode, (int, bool)>();
        private static readonly Dictionary<int, (int Frame, bool Down)> s_Buttons = new Dictionary<int, (int, bool)>();
        private static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        private static Touch[] s_Touches = new Touch[0];

        public static Vector3 mousePosition { get; set; }
        public static bool mousePresent { get; set; } = true;

        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
        public static int touchCount { get { return s_Touches.Length; } }
        public static Touch GetTouch(int index) { return s_Touches[index]; }

        public static float GetAxis(string axisName) { return s_Axes.TryGetValue(axisName, out float v) ? v : 0f; }

        public static bool GetKey(KeyCode key) { return s_Keys.TryGetValue(key, out var s) && s.Down; }
        public static bool GetKeyDown(KeyCode key) { return s_Keys.TryGetValue(key, out var s) && s.Down && s.Frame == Time.frameCount; }
        public static bool GetKeyUp(KeyCode key) { return s_Keys.TryGetValue(key, out var s) && !s.Down && s.Frame == Time.frameCount; }

        public static bool GetMouseButton(int button) { return s_Buttons.TryGetValue(button, out var s) && s.Down; }
        public static bool GetMouseButtonDown(int button) { return s_Buttons.TryGetValue(button, out var s) && s.Down && s.Frame == Time.frameCount; }
        public static bool GetMouseButtonUp(int button) { return s_Buttons.TryGetValue(button, out var s) && !s.Down && s.Frame == Time.frameCount; }

        #region Set by the host (stand-in only)
        public static void SetKey(KeyCode key, bool down)
        {
            if (GetKey(key) != down) s_Keys[key] = (Time.frameCount + 1, down);
        }

        public static void SetMouseButton(int button, bool down)
        {
            if (GetMouseButton(button) != down) s_Buttons[button] = (Time.frameCount + 1, down);
        }

        public static void SetAxis(string axisName, float value) { s_Axes[axisName] = value; }

        public static void SetTouches(params Touch[] touches) { s_Touches = touches ?? new Touch[0]; }

        /// <summary>Nothing held or moved: the state of a fresh engine, whose frame count starts again.</summary>
        internal static void Reset()
        {
            s_Keys.Clear(); s_Buttons.Clear(); s_Axes.Clear(); s_Touches = new Touch[0]; mousePosition = Vector3.zero;
        }
        #endregion
    }
}
