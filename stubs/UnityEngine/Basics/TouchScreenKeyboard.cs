// Stand-in for UnityEngine.TouchScreenKeyboard (Unity engine): the on-screen keyboard of a touch device,
// held as state (its text); none is shown.
namespace UnityEngine
{
    public enum TouchScreenKeyboardType
    {
        Default = 0,
        ASCIICapable = 1
    }

    public class TouchScreenKeyboard
    {
        private TouchScreenKeyboard(string text) { this.text = text; }

        public string text { get; set; }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) { return new TouchScreenKeyboard(text); }
    }
}
