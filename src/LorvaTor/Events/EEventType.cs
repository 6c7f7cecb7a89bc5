namespace LorvaTor.Events
{
    /// <summary>
    /// Kind of event, by its number of parameters
    /// </summary>
    [System.Flags]
    public enum EEventType
    {
        /// <summary>
        /// None is -1, with all bits set, so a bitwise test on None matches every flag.
        /// </summary>
        None = -1,
        NoParameter = 1 << 0,
        OneParamater = 1 << 1,
        TwoParamaters = 1 << 2,
        ThreeParamaters = 1 << 3,
        FourParamaters = 1 << 4,
    }
}
