using System;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// Users whose login name starts with the text, page by page, with the extras asked for.
    /// </summary>
    public class UserSearchByLoginNameEndpoint : UserSearchEndpoint
    {
        //! A negative offset or limit leaves the server's default
        public UserSearchByLoginNameEndpoint(string loginName, Extras extras, int offset = -1, int limit = -1, OAuthGate oauthGate = null)
            : base("login_name=" + Uri.EscapeDataString(loginName ?? ""), extras, offset, limit, oauthGate)
        {
            DebugModuleName = DebugModuleName + ".User.Search.ByLoginName";
        }
    }
}
