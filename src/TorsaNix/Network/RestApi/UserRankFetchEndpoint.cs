/*
 * Fetches one user's rank in one game with a single GET. The JSON reply is mapped to
 * UserRankGetUserRankData, and the flag type becomes a RankingType only when it names one.
 */
using System;
using UnityEngine;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// The rank of one user in one online game.
    /// </summary>
    public class UserRankFetchEndpoint : Endpoint<UserRankGetUserRankData>
    {
        [Serializable]
        private class ResultJson
        {
            public bool error;
            public int status;
            public Data data;

            [Serializable]
            public class Data
            {
                public int user_id;
                public string login_name;
                public int nbgames;
                public int rank;
                public int karma;
                public double rankscore;
                public string flag_type;
            }
        }

        //! e.g. "/main/v1/user/42/rank/SomeGame"
        public UserRankFetchEndpoint(int userId, string game, OAuthGate oauthGate = null)
            : base(false, oauthGate)
        {
            DebugModuleName = DebugModuleName + ".User.Rank.Fetch";

            // A null game gives an empty last path segment; otherwise the name is escaped into it.
            _URL = $"/main/v1/user/{userId}/rank/{Uri.EscapeDataString(game ?? "")}";
            _HttpMethod = "GET";
        }

        //! An unknown flag type gives a null FlagType
        protected override void ProcessResponse(Action<UserRankGetUserRankData, WebError> onCompletion)
        {
            // A reply without data falls back to default fields, which are zeros and null strings,
            // so a null flag_type also ends as a null FlagType.
            var data = JsonUtility.FromJson<ResultJson>(_HTTPResponse.DataAsText)?.data ?? new ResultJson.Data();
            RankingType flagType;
            RankingType? rankingType = Enum.TryParse(data.flag_type, out flagType) ? flagType : (RankingType?)null;

            // The cast drops the fraction of rankscore toward zero, so 1234.9 becomes 1234.
            onCompletion?.Invoke(new UserRankGetUserRankData(data.user_id, data.login_name, data.nbgames, data.rank, data.karma, (int)data.rankscore, rankingType), null);
        }
    }
}
