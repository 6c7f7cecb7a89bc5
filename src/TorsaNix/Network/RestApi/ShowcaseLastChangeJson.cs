namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// Response shape for the showcase's last change: seconds since the Unix epoch.
    /// </summary>
    [System.Serializable]
    public class ShowcaseLastChangeJson
    {
        public bool error;
        public int status;
        public Data data;

        [System.Serializable]
        public class Data
        {
            public long lastchange;
        }
    }
}
