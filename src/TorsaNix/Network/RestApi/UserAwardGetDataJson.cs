/*
 * Serializable shape of a REST response listing a user's awards: an error flag and status code,
 * then a data block holding a total, a Links value and an array of award records.
 */
namespace TorsaNix.Network.RestApi
{
    [System.Serializable]
    public class UserAwardGetDataJson
    {
        public bool error;
        public int status;
        public Data data;

        [System.Serializable]
        public class Data
        {
            public int total;
            public TorsaNix.Network.RestApi.Links _links;
            public Award[] awards;

            [System.Serializable]
            public class Award
            {
                public int id;
                public string tag;
                public int table_id;
                public int info_id;
                /// <summary>
                /// Each award's time comes three ways, as a UTC string, a CET string and a long
                /// timestamp, and none of them is parsed here.
                /// </summary>
                public string awarded_utc;
                public string awarded_cet;
                public long awarded_ts;
            }
        }
    }
}
