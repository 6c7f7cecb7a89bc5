namespace Unity.Cloud.UserReporting
{
    /// <summary>
    /// The event level used by EventRecords and ConsoleRecords.
    /// </summary>
    public enum UserReportEventLevel : int
    {
        /// <summary>
        /// This event has no significance, it is only there for information.
        /// </summary>
        Info = 0,
        /// <summary>
        /// This event represents a success that the developer wants to track.
        /// </summary>
        Success = 1,
        /// <summary>
        /// This event represents something that may have gone wrong - or might go wrong later.
        /// </summary>
        Warning = 2,
        /// <summary>
        /// This event represents an error that may have caused the game to stop functioning.
        /// </summary>
        Error = 3
    }

    /// <summary>
    /// The appearance hint provided to services like MobileNativeBugReporting for controlling the way
    /// the bug report is displayed on console and mobile.
    /// </summary>
    public enum UserReportAppearanceHint : int
    {
        /// <summary>
        /// Displays the bug report as-is.
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Forces the bug report to display in a landscape orientation on console or mobile.
        /// </summary>
        Landscape = 1,
        /// <summary>
        /// Forces the bug report to display in a portrait orientation on console or mobile.
        /// </summary>
        Portrait = 2,
        /// <summary>
        /// Requires additional screen real estate, which may cause the bug report to be clipped.
        /// </summary>
        Large = 3
    }
}
