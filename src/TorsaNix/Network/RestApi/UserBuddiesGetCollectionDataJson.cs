/*
 * Serializable shape of the buddy collection response, whose data.collection pairs a count with a
 * list of game strings, as read by UserBuddiesGetCollectionData.
 */
namespace TorsaNix.Network.RestApi
{
    [System.Serializable]
    public class UserBuddiesGetCollectionDataJson
    {

        public Data data;
        public bool error;
        public int status;

        [System.Serializable]
        public class Data
        {
            public BuddyCollection[] collection;

            [System.Serializable]
            public class BuddyCollection
            {
                public int count;
                public string[] games;
            }
        }
    }
}
