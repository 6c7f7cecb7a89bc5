namespace TorsaNix.Utils
{
    /// <summary>
    /// Another name by which the SDK's files call GalterixLogger.
    /// </summary>
    public class SyroMex : GalterixLogger
    {
        private SyroMex() { }
    }
}
