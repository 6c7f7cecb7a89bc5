using System;

namespace TorsaNix.Network
{
    /// <summary>
    /// Body of a successful token call.
    /// </summary>
    [Serializable]
    public class OAuthTokenJson
    {
        public string access_token;
        public string token_type;
        public int expires_in;
        public string scope;
        public string refresh_token;
    }
}
