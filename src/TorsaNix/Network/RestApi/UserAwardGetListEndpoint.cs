using System;
using System.Linq;
using UnityEngine;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// The awards a user has in one game, page by page.
    /// </summary>
    public class UserAwardGetListEndpoint : Endpoint<PaginatedResult<AwardData>>
    {
        private readonly int _userId;
        private readonly string _game;
        private int _offset;
        private readonly int _limit;

        //! A negative offset or limit leaves the server's default
        public UserAwardGetListEndpoint(int userId, string game, int offset = -1, int limit = -1, OAuthGate oauthGate = null)
            : base(false, oauthGate)
        {
            DebugModuleName = DebugModuleName + ".User.Award.GetList";

            _userId = userId;
            _game = game;
            _offset = offset;
            _limit = limit;
            _HttpMethod = "GET";
            _BuildURL();
        }

        //! e.g. "/main/v1/user/42/awards?game=SomeGame&offset=0&limit=20"
        private void _BuildURL()
        {
            _URL = $"/main/v1/user/{_userId}/awards?game={Uri.EscapeDataString(_game ?? "")}";
            if (_offset >= 0)
                _URL += "&offset=" + _offset;
            if (_limit >= 0)
                _URL += "&limit=" + _limit;
        }

        //! Next asks for the page after this one, starting after its last element
        protected override void ProcessResponse(Action<PaginatedResult<AwardData>, WebError> onCompletion)
        {
            var data = JsonUtility.FromJson<UserAwardGetDataJson>(_HTTPResponse.DataAsText)?.data;
            var awards = (data?.awards ?? new UserAwardGetDataJson.Data.Award[0]).Select(award => new AwardData(award.tag)).ToArray();

            Action<Action<PaginatedResult<AwardData>, WebError>> next = null;
            if (data?._links?.next != null)
            {
                int nextOffset = Math.Max(_offset, 0) + awards.Length;
                next = callback =>
                {
                    _offset = nextOffset;
                    _BuildURL();
                    Execute(callback);
                };
            }

            onCompletion?.Invoke(new PaginatedResult<AwardData>(awards, data?.total ?? 0, next), null);
        }
    }
}
