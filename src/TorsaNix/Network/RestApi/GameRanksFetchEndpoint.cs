using System;
using UnityEngine;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// A game's ranking of one type, best first, page by page.
    /// </summary>
    public class GameRanksFetchEndpoint : Endpoint<PaginatedResult<GameRanksFetchData>>
    {
        private readonly string _game;
        private readonly RankingType _rankingType;
        private int _offset;
        private readonly int _limit;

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
            : base(false, oauthGate)
        {
            DebugModuleName = DebugModuleName + ".Game.Ranks.Fetch";

            _game = game;
            _rankingType = rankingType;
            _offset = offset;
            _limit = limit;
            _HttpMethod = "GET";
            _BuildURL();
        }

        //! e.g. "/main/v1/game/SomeGame/ranks?flag_type=established&offset=0&limit=20"
        private void _BuildURL()
        {
            _URL = $"/main/v1/game/{Uri.EscapeDataString(_game ?? "")}/ranks?flag_type={_rankingType}";
            if (_offset >= 0)
                _URL += "&offset=" + _offset;
            if (_limit >= 0)
                _URL += "&limit=" + _limit;
        }

        //! Next asks for the page after this one, starting after its last element
        protected override void ProcessResponse(Action<PaginatedResult<GameRanksFetchData>, WebError> onCompletion)
        {
            var data = JsonUtility.FromJson<ResultJson>(_HTTPResponse.DataAsText)?.data;
            var ranks = data?.ranks ?? new GameRanksFetchData[0];

            Action<Action<PaginatedResult<GameRanksFetchData>, WebError>> next = null;
            if (data?._links?.next != null)
            {
                int nextOffset = Math.Max(_offset, 0) + ranks.Length;
                next = callback =>
                {
                    _offset = nextOffset;
                    _BuildURL();
                    Execute(callback);
                };
            }

            onCompletion?.Invoke(new PaginatedResult<GameRanksFetchData>(ranks, data?.total ?? 0, next), null);
        }
    }
}
