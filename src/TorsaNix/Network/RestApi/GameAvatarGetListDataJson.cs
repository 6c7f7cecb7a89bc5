namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// Response shape for the avatars list; field names match the JSON keys.
    /// </summary>
    [System.Serializable]
    public class GameAvatarGetListDataJson
    {
        public bool error;
        public int status;
        public Data data;

        [System.Serializable]
        public class Data
        {
            public Avatar[] avatars;

            [System.Serializable]
            public class Avatar
            {
                public int id;
                public string image;
            }
        }
    }
}
