using UnityEngine;

namespace TorsaNix.Utils
{
    public static class Assert
    {
        //! A condition that must hold: a false one is logged as a failed assertion with the message
        public static void IsTrue(bool condition, string message)
        {
            Debug.Assert(condition, message);
        }
    }
}
