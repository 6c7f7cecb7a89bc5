using System;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// Body of the signed-in user's details as the REST API sends them.
    /// </summary>
    [Serializable]
    public class UserDataJson
    {
        [Serializable]
        public class Data
        {
            public int user_id;
            public string login_name;
            public string email;
            public bool validated;
            public string join_date;
            public bool coppa;
        }

        public Data data;
    }
}
