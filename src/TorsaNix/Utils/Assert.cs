using UnityEngine;

namespace TorsaNix.Utils
{
    /// <summary>
    /// Development checks: a failed assertion is logged as an error and the caller goes on, as
    /// Unity's assertions do in a player build.
    /// </summary>
    public static class Assert
    {
        public static void IsTrue(bool aCondition, string aMessage)
        {
            if (!aCondition)
            {
                Debug.LogError("Assertion failed: " + aMessage);
            }
        }
    }
}
