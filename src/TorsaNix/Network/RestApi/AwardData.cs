namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// An award (achievement) of a user, known by its tag. The field name is the JSON key of the
    /// awards sent.
    /// </summary>
    [System.Serializable]
    public class AwardData
    {
        public string tag;

        public string Tag => tag;

        public AwardData(string tag)
        {
            this.tag = tag;
        }
    }
}
