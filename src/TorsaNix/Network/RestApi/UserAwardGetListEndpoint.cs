/*
 * Fetches one page of the awards a user holds in one game. The constructor builds the URL from the
 * user id and game, and the reply's awards become AwardData objects that keep only each award's
 * tag.
 */
using System;
using System.Linq;
using UnityEngine;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// The awards a user has in one game, page by page.
    /// </summary>
    public class UserAwardGetListEndpoint : PaginatedEndpoint<AwardData>
    {
        private readonly int _userId;
        private readonly string _game;

        //! A negative offset or limit leaves the server's default
        public UserAwardGetListEndpoint(int userId, string game, int offset = -1, int limit = -1, OAuthGate oauthGate = null)
            : base(offset, limit, oauthGate)
        {
            DebugModuleName = DebugModuleName + ".User.Award.GetList";

            _userId = userId;
            _game = game;
            _BuildURL();
        }

        //! e.g. "/main/v1/user/42/awards?game=SomeGame&offset=0&limit=20"
        protected override string _BaseURL()
        {
            // The user id goes into the path, and the escaped game name (empty when null) goes
            // into the game query parameter.
            return $"/main/v1/user/{_userId}/awards?game={Uri.EscapeDataString(_game ?? "")}";
        }

        protected override void ProcessResponse(Action<PaginatedResult<AwardData>, WebError> onCompletion)
        {
            var data = JsonUtility.FromJson<UserAwardGetDataJson>(_HTTPResponse.DataAsText)?.data;
            var awards = (data?.awards ?? new UserAwardGetDataJson.Data.Award[0]).Select(award => new AwardData(award.tag)).ToArray();
            _CompletePage(awards, data?.total ?? 0, data?._links?.next != null, onCompletion);
        }
    }
}
