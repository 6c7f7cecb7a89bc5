namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// Asks for the signed-in user's password to be reset: the server mails the user a link to
    /// choose a new one. Needs the private token.
    /// </summary>
    public class UserPasswordResetPasswordEndpoint : Endpoint
    {
        private static readonly string _endpoint = "/main/v1/user/me/password/reset";

        public UserPasswordResetPasswordEndpoint(OAuthGate oauthGate = null)
            : base(true, oauthGate)
        {
            DebugModuleName = DebugModuleName + ".User.Password.ResetPassword";

            _URL = _endpoint;
            _HttpMethod = "POST";
        }
    }
}
