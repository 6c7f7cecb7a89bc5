namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// The users of the ids given, page by page, with the extras asked for.
    /// </summary>
    public class UserSearchByIdEndpoint : UserSearchEndpoint
    {
        //! A negative offset or limit leaves the server's default
        public UserSearchByIdEndpoint(int[] userIds, Extras extras, int offset = -1, int limit = -1, OAuthGate oauthGate = null)
            : base("user_ids=" + string.Join(",", userIds ?? new int[0]), extras, offset, limit, oauthGate)
        {
            DebugModuleName = DebugModuleName + ".User.Search.ById";
        }
    }
}
