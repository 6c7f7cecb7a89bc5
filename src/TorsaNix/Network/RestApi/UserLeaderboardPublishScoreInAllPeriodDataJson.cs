/*
 * Serializable shape of the response to publishing a score, giving the user's standing for day,
 * week and ever. Each period shares one Period type carrying its own isNew flag, rank, score,
 * context and when string.
 */
using System;

namespace TorsaNix.Network.RestApi
{
    [System.Serializable]
    public class UserLeaderboardPublishScoreInAllPeriodDataJson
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
                public Period day;
                public Period week;
                public Period ever;

                [System.Serializable]
                public class Period
                {
                    /// <summary>
                    /// Unlike the rank-score response, each period here reports isNew.
                    /// </summary>
                    public bool isNew;
                    public int rank;
                    public int score;
                    public string context;
                    public string when;
                }
            }
        }

    }
}
