using System;
using Newtonsoft.Json;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// Keeps the signed-in user's game data (the game's own text) for one online game, in place of what was kept; needs the
    /// private token.
    /// </summary>
    public class UserGameDataUpdateEndpoint : Endpoint
    {
        [Serializable]
        private class Body
        {
            public string data;
        }

        //! e.g. "/main/v1/user/me/gamedata/SomeGame"
        public UserGameDataUpdateEndpoint(string game, string data, OAuthGate oauthGate = null)
            : base(true, oauthGate)
        {
            DebugModuleName = DebugModuleName + ".User.GameData.Update";

            _URL = $"/main/v1/user/me/gamedata/{Uri.EscapeDataString(game ?? "")}";
            _HttpMethod = "PUT";
            _Body = JsonConvert.SerializeObject(new Body { data = data });
        }
    }
}
