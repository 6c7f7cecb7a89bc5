/*
 * Shows the managed heap size on the attached Text each frame, in whole megabytes, as reported by
 * the garbage collector without forcing a collection.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LorvaTor.DebugModule
{
    [RequireComponent(typeof(Text))]
    public class MemoryCounter : MonoBehaviour
    {
        private const string DISPLAY_FORMAT = "{0} MB";
        private const byte MB_OFFSET        = 20;
        private       Text text;

        private void Start()
        {
            if (null == text)
            {
                text = GetComponent<Text>();
            }
        }

        private void Update()
        {
            long memory = System.GC.GetTotalMemory(false);

            // Shifting right by 20 divides by 2^20 and truncates, e.g. 5,767,168 bytes shows as "5
            // MB".
            text.text = string.Format(DISPLAY_FORMAT, (memory >> MB_OFFSET));
        }
    }
}
