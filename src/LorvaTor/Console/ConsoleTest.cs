/*
 * Draws a label through IMGUI from its public rectangle, style and text fields. Small private,
 * public, static and parameterised members change that text, font size or position, or return a
 * fixed string.
 */
using System.Collections;
using UnityEngine;

namespace LorvaTor.Console
{
    public class ConsoleTest : MonoBehaviour
    {
        public Rect Pos;

        public GUIStyle style;

        public string text;

		private void OnGUI()
		{
			GUI.Label(Pos, text, style);
		}

        void SetText(string aText)
        {
            text = aText;
        }

        void SetFontSize(int aFontSize)
        {
            // Changes the style OnGUI uses, so the label's size changes on the next GUI pass.
            style.fontSize = aFontSize;
        }

        public void SetText()
        {
            // The public overload with no parameters sets a fixed text through the private
            // overload.
            SetText("Patate");
        }

        static string GetText()
        {
            return "Bob";
        }

        void SetRectPos(float x, float y, float width, float height)
        {
            Pos = new Rect(x, y, width, height);
        }

        /// <summary>
        /// Sets "1", then "2" once the frame has finished rendering; this only happens when it is
        /// run as a coroutine.
        /// </summary>
        IEnumerator ChangeText()
        {
            text = "1";
            yield return new WaitForEndOfFrame();
            text = "2";
        }
    }
}
