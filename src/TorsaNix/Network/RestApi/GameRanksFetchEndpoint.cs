/*
 * Fetches one page of a game's ranking of a given type. The constructor stores the game and
 * ranking type and then builds the URL, and ProcessResponse turns the JSON reply into a page of
 * GameRanksFetchData.
 */
using System;
using UnityEngine;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// A game's ranking of one type, best first, page by page.
    /// </summary>
    public class GameRanksFetchEndpoint : PaginatedEndpoint<GameRanksFetchData>
    {
        private readonly string _game;
        private readonly RankingType _rankingType;

        [Serializable]
        private class ResultJson
        {
            public bool error;
            public int status;
            public Data data;

            [Serializable]
            public class Data
            {
                public int total;
                public Links _links;
                public GameRanksFetchData[] ranks;
            }
        }

        //! A negative offset or limit leaves the server's default
        public GameRanksFetchEndpoint(string game, RankingType rankingType, int offset = -1, int limit = -1, OAuthGate oauthGate = null)
            : base(offset, limit, oauthGate)
        {
            DebugModuleName = DebugModuleName + ".Game.Ranks.Fetch";

            _game = game;
            _rankingType = rankingType;
            // This runs last because _BaseURL reads _game and _rankingType, so both must be set
            // first.
            _BuildURL();
        }

        //! e.g. "/main/v1/game/SomeGame/ranks?flag_type=established&offset=0&limit=20"
        protected override string _BaseURL()
        {
            // A null game gives an empty path segment. The name is escaped, so "My Game" becomes
            // "My%20Game", and the ranking type is written by its enum name.
            return $"/main/v1/game/{Uri.EscapeDataString(_game ?? "")}/ranks?flag_type={_rankingType}";
        }

        protected override void ProcessResponse(Action<PaginatedResult<GameRanksFetchData>, WebError> onCompletion)
        {
            // A reply without data yields an empty page with total 0 and no next page, because
            // every field is read through null-conditional access.
            var data = JsonUtility.FromJson<ResultJson>(_HTTPResponse.DataAsText)?.data;
            var ranks = data?.ranks ?? new GameRanksFetchData[0];
            _CompletePage(ranks, data?.total ?? 0, data?._links?.next != null, onCompletion);
        }
    }
}
