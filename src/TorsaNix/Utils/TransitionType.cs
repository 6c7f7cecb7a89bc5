using UnityEngine;

namespace TorsaNix.Utils
{
    /// <summary>
    /// Set game objecct active transition
    /// </summary>
    public enum TransitionType
    {
        /// <summary>
        /// Normal is 0, so an unset field gives the fade with no duration.
        /// </summary>
        Normal = 0, // Window fade with no duration
		WithDuration // Window fade with duration
    }
}
