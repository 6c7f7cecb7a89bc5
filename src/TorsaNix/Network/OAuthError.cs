using System;
using TorsaNix.Network.RestApi;

namespace TorsaNix.Network
{
    /// <summary>
    /// Failure to get an access token: the token call's error, or a sign-in that was refused,
    /// aborted or could not be shown.
    /// </summary>
    [Serializable]
    public class OAuthError : WebError
    {
        public const string kSignInUnavailable = "sign_in_unavailable";
        public const string kSignInAborted = "sign_in_aborted";
        public const string kNoPrivateToken = "no_private_token";

        public string error_description;

        public OAuthError()
        {
        }

        public OAuthError(string error, int status, string description = null)
            : base(error, status)
        {
            error_description = description;
        }
    }
}
