namespace TorsaNix.Utils
{
    /// <summary>
    /// The name by which the game's files call GalterixTester.
    /// </summary>
    public class AsmoTester : GalterixTester
    {
        private AsmoTester() { }
    }
}
