namespace LorvaTor.NordadexModule
{
    /// <summary>
    /// Format used to display a clock as a string
    /// </summary>
    public enum EClockStringType
    {
        /// <summary>
        /// Numbered 0 to 4 by position; reordering changes stored values.
        /// </summary>
        WeekDayHourMinSecThreeHighest,
        DayHourMinSecThreeHighest,
        WeekDayHourSecTwoHighest,
        HourMinSec,
        DayHourMinSecHighest
    }
}
