namespace TorsaNix.Utils
{
    /// <summary>
    /// The name by which the game's files call GalterixLogger: same members, same Severity.
    /// </summary>
    public class AsmoLogger : GalterixLogger
    {
        private AsmoLogger() { }
    }
}
