namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// A user found by a search, with the extras asked for: the online games played with their
    /// ranking, and the tags of the online features owned. The field names are the JSON keys.
    /// </summary>
    [System.Serializable]
    public class UserSearchResult
    {
        public int user_id;
        public string login_name;
        public OnlineGame[] onlinegames;
        public string[] features;

        public int UserId => user_id;
        public string LoginName => login_name;
        public OnlineGame[] Onlinegames => onlinegames ?? new OnlineGame[0];
        public string[] Features => features;

        [System.Serializable]
        public class OnlineGame
        {
            public string game;
            public int nbgames;
            public int rank;
            public int karma;
            public double rankscore;
        }
    }
}
