/*
 * Base for user searches. A subclass passes an already formed query, and this class appends the
 * requested extras, then the paging parameters, and turns the JSON reply into a page of
 * UserSearchResult. The extras are a flags enum, written into the URL as lowercase names.
 */
using System;
using System.Linq;
using UnityEngine;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// Users that match a query, page by page, with the extras asked for.
    /// </summary>
    public abstract class UserSearchEndpoint : PaginatedEndpoint<UserSearchResult>
    {
        private static readonly string _endpoint = "/main/v1/users";

        private readonly string _query;
        private readonly Extras _extras;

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
            : base(offset, limit, oauthGate)
        {
            // _query is inserted verbatim after the "?", so it must already be an encoded
            // key=value pair.
            _query = query;
            _extras = extras;
            // This runs after _query and _extras are set, because _BaseURL reads both.
            _BuildURL();
        }

        //! e.g. "/main/v1/users?login_name=abc&extras=onlinegames,features&offset=20&limit=10"
        protected override string _BaseURL()
        {
            // Every set flag except None is written by its lowercase name, comma-separated, in the
            // enum's value order. For example, flags printing as onlinegames and features give
            // "onlinegames,features".
            string extras = string.Join(",", Enum.GetValues(typeof(Extras)).Cast<Extras>()
                .Where(extra => extra != Extras.None && (_extras & extra) != 0).Select(extra => extra.ToString().ToLowerInvariant()));
            // With no flag set, the extras parameter is left out.
            return extras.Length > 0 ? $"{_endpoint}?{_query}&extras={extras}" : $"{_endpoint}?{_query}";
        }

        protected override void ProcessResponse(Action<PaginatedResult<UserSearchResult>, WebError> onCompletion)
        {
            var data = JsonUtility.FromJson<ResultJson>(_HTTPResponse.DataAsText)?.data;
            var users = data?.users ?? new UserSearchResult[0];
            _CompletePage(users, data?.total ?? 0, data?._links?.next != null, onCompletion);
        }
    }
}
