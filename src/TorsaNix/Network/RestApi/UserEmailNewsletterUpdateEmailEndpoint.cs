using Newtonsoft.Json;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// Sets the signed-in user's email address; the server sends the validation mail to it again.
    /// Needs the private token.
    /// </summary>
    public class UserEmailNewsletterUpdateEmailEndpoint : Endpoint
    {
        private static readonly string _endpoint = "/main/v1/user/me/email";

        [System.Serializable]
        private class Body
        {
            public string email;
        }

        public UserEmailNewsletterUpdateEmailEndpoint(string email, OAuthGate oauthGate = null)
            : base(true, oauthGate)
        {
            DebugModuleName = DebugModuleName + ".User.EmailNewsletter.UpdateEmail";

            _URL = _endpoint;
            _HttpMethod = "PUT";
            _Body = JsonConvert.SerializeObject(new Body { email = email });
        }
    }
}
