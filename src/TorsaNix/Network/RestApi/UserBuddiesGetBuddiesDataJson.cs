/*
 * Serializable shape of a REST response with a user's buddy list and ignore list, where both
 * arrays use the same id-and-login-name record, inside a data block that also carries a total and
 * Links.
 */
namespace TorsaNix.Network.RestApi
{
    [System.Serializable]
    public class UserBuddiesGetBuddiesDataJson
    {
        public bool error;
        public int status;
        public Data data;

        [System.Serializable]
        public class Data
        {
            public int total;
            public TorsaNix.Network.RestApi.Links _links;
            public BuddyOrIgnored[] buddies;
            public BuddyOrIgnored[] ignored;

            [System.Serializable]
            public class BuddyOrIgnored
            {
                public int id;
                public string login_name;
            }
        }
    }
}
