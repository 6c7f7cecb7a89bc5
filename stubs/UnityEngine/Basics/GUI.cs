// Stand-in for Unity's immediate-mode GUI (UnityEngine.GUI, GUIStyle): state only; nothing is drawn.
using System;

namespace UnityEngine
{
    [Serializable]
    public class GUIStyle
    {
        public int fontSize;
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;

        /// <summary>Draws nothing: there is no screen.</summary>
        public static void Label(Rect position, string text, GUIStyle style) { }
    }
}
