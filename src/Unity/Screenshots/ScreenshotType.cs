namespace Unity.Screenshots
{
    /// <summary>
    /// The scope of components that are captured by screenshots.
    /// </summary>
    public enum ScreenshotType : int
    {
        /// <summary>
        /// Scope includes only the game in its current state.
        /// </summary>
        Raw = 0,
        /// <summary>
        /// Scope includes the game and any captured UI.
        /// </summary>
        Png = 1
    }
}
