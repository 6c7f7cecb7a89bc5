using System;
using System.Globalization;

namespace LorvaTor
{
    /// <summary>
    /// Formats times for display.
    /// </summary>
    public static class TimeUtility
    {
        /// <summary>
        /// The date and time in the player's local time, short form of the current culture.
        /// </summary>
        public static string FormatDateTime(DateTime aDateTime)
        {
            return aDateTime.ToLocalTime().ToString("g", CultureInfo.CurrentCulture);
        }
    }
}
