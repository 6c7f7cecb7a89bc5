/*
 * Serializable shape of a response giving one user's leaderboard entry, with when sent as a string
 * that UserLeaderboardData.Builder parses into a DateTime.
 */
using System;

namespace TorsaNix.Network.RestApi
{
    [System.Serializable]
    public class UserLeaderboardGetRankScoreDataJson
    {
        public bool error;
        public int status;
        
        public Data data;

        [System.Serializable]
        public class Data
        {
            public User user;

            [System.Serializable]
            public class User
            {
                public int rank;
                public int score;
                public string context;
                public string when;
            }

        }
    }
}
