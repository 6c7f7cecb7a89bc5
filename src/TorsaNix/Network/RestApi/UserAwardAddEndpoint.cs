using Newtonsoft.Json;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// Gives awards to the signed-in user, in one call; needs the private token.
    /// </summary>
    public class UserAwardAddEndpoint : Endpoint
    {
        private static readonly string _endpoint = "/main/v1/user/me/awards";

        [System.Serializable]
        private class Body
        {
            public AwardData[] awards;
        }

        public UserAwardAddEndpoint(AwardData[] awards, OAuthGate oauthGate = null)
            : base(true, oauthGate)
        {
            DebugModuleName = DebugModuleName + ".User.Award.Add";

            _URL = _endpoint;
            _HttpMethod = "POST";
            _Body = JsonConvert.SerializeObject(new Body { awards = awards ?? new AwardData[0] });
        }
    }
}
