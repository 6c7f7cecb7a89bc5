/*
 * True while either Alt key and either Control key are held together, read through Unity's legacy
 * Input class.
 */
using UnityEngine;

namespace TorsaNix.UserInterface
{
    public static class KeyCombinationChecker
    {
        public static bool IsDebugKeyCombination()
        {
            return (Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt)) &&
                (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl));
        }
    }
}
