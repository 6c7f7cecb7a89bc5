using System;
using System.Linq;
using UnityEngine;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// Users that match a query, page by page, with the extras asked for.
    /// </summary>
    public abstract class UserSearchEndpoint : Endpoint<PaginatedResult<UserSearchResult>>
    {
        private static readonly string _endpoint = "/main/v1/users";

        private readonly string _query;
        private readonly Extras _extras;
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
                public UserSearchResult[] users;
            }
        }

        //! The query is the URL's first parameter; a negative offset or limit leaves the server's default
        protected UserSearchEndpoint(string query, Extras extras, int offset, int limit, OAuthGate oauthGate)
            : base(false, oauthGate)
        {
            _query = query;
            _extras = extras;
            _offset = offset;
            _limit = limit;
            _HttpMethod = "GET";
            _BuildURL();
        }

        //! e.g. "/main/v1/users?login_name=abc&extras=onlinegames,features&offset=20&limit=10"
        private void _BuildURL()
        {
            string extras = string.Join(",", Enum.GetValues(typeof(Extras)).Cast<Extras>()
                .Where(extra => extra != Extras.None && (_extras & extra) != 0).Select(extra => extra.ToString().ToLowerInvariant()));
            _URL = $"{_endpoint}?{_query}";
            if (extras.Length > 0)
                _URL += "&extras=" + extras;
            if (_offset >= 0)
                _URL += "&offset=" + _offset;
            if (_limit >= 0)
                _URL += "&limit=" + _limit;
        }

        //! Next asks for the page after this one, starting after its last element
        protected override void ProcessResponse(Action<PaginatedResult<UserSearchResult>, WebError> onCompletion)
        {
            var data = JsonUtility.FromJson<ResultJson>(_HTTPResponse.DataAsText)?.data;
            var users = data?.users ?? new UserSearchResult[0];

            Action<Action<PaginatedResult<UserSearchResult>, WebError>> next = null;
            if (data?._links?.next != null)
            {
                int nextOffset = Math.Max(_offset, 0) + users.Length;
                next = callback =>
                {
                    _offset = nextOffset;
                    _BuildURL();
                    Execute(callback);
                };
            }

            onCompletion?.Invoke(new PaginatedResult<UserSearchResult>(users, data?.total ?? 0, next), null);
        }
    }
}
