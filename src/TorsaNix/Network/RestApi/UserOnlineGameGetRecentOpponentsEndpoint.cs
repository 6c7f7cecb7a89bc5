using System;
using UnityEngine;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// The players the signed-in user met in its recent online games of one game; needs the
    /// private token.
    /// </summary>
    public class UserOnlineGameGetRecentOpponentsEndpoint : Endpoint<UserOnlineGameRecentOpponentsData[]>
    {
        [Serializable]
        private class ResultJson
        {
            public bool error;
            public int status;
            public Data data;

            [Serializable]
            public class Data
            {
                public UserOnlineGameRecentOpponentsData[] opponents;
            }
        }

        //! e.g. "/main/v1/user/me/onlinegames/SomeGame/opponents"; no game means the network parameters' one
        public UserOnlineGameGetRecentOpponentsEndpoint(string game = null, OAuthGate oauthGate = null)
            : base(true, oauthGate)
        {
            DebugModuleName = DebugModuleName + ".User.OnlineGame.GetRecentOpponents";

            _URL = $"/main/v1/user/me/onlinegames/{Uri.EscapeDataString(game ?? _NetworkParameters.GameType ?? "")}/opponents";
            _HttpMethod = "GET";
        }

        protected override void ProcessResponse(Action<UserOnlineGameRecentOpponentsData[], WebError> onCompletion)
        {
            var data = JsonUtility.FromJson<ResultJson>(_HTTPResponse.DataAsText)?.data;

            onCompletion?.Invoke(data?.opponents ?? new UserOnlineGameRecentOpponentsData[0], null);
        }
    }
}
