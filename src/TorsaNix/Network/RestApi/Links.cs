namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// The "_links" of a paginated answer: the pages around this one, each absent when there is
    /// none (no next on the last page).
    /// </summary>
    [System.Serializable]
    public class Links
    {
        public Link first;
        public Link prev;
        public Link next;
        public Link last;

        [System.Serializable]
        public class Link
        {
            public string href;
        }
    }
}
