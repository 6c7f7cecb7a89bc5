namespace Unity.Cloud.UserReporting.Client
{
    /// <summary>
    /// Describes the mode to use when gathering platform performance metrics. Metrics gathering
    /// can either be right before bug report submission (automatic) or gathered combined with
    /// UserReporting.SystemInfoProvider.Gather()
    /// </summary>
    public enum MetricsGatheringMode
    {
        /// <summary>
        /// Gather metrics right before the bug report is submitted.
        /// </summary>
        Automatic,
        /// <summary>
        /// Gather metrics when UserReporting.SystemInfoProvider.Gather() is invoked, decouples
        /// the submission time from the metrics gathering time.
        /// </summary>
        Manual,
        /// <summary>
        /// Disables gathering of system metrics entirely.
        /// </summary>
        Disabled
    }
}
