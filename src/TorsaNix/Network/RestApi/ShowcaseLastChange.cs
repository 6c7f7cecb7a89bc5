namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// When the showcase last changed, in UTC.
    /// </summary>
    public class ShowcaseLastChange
    {
        public System.DateTime LastChange { get; private set; }

        public ShowcaseLastChange(System.DateTime lastChange)
        {
            LastChange = lastChange;
        }
    }
}
