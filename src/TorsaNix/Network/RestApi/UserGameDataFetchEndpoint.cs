using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// The game data (the game's own text) that the users of the ids given keep for one online game, by user id; a user who
    /// kept none is left out.
    /// </summary>
    public class UserGameDataFetchEndpoint : Endpoint<Dictionary<int, string>>
    {
        [Serializable]
        private class ResultJson
        {
            public Data data;

            [Serializable]
            public class Data
            {
                public GameData[] gamedata;
            }

            [Serializable]
            public class GameData
            {
                public int user_id;
                public string data;
            }
        }

        //! e.g. "/main/v1/game/SomeGame/gamedata?user_ids=1,2"
        public UserGameDataFetchEndpoint(int[] userIds, string game, OAuthGate oauthGate = null)
            : base(false, oauthGate)
        {
            DebugModuleName = DebugModuleName + ".User.GameData.Fetch";

            _URL = $"/main/v1/game/{Uri.EscapeDataString(game ?? "")}/gamedata?user_ids={string.Join(",", userIds ?? new int[0])}";
            _HttpMethod = "GET";
        }

        protected override void ProcessResponse(Action<Dictionary<int, string>, WebError> onCompletion)
        {
            var gameData = JsonUtility.FromJson<ResultJson>(_HTTPResponse.DataAsText)?.data?.gamedata ?? new ResultJson.GameData[0];
            onCompletion?.Invoke(gameData.ToDictionary(g => g.user_id, g => g.data), null);
        }
    }
}
