using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using TorsaNix.Network.RestApi;

namespace LorvaTor.EltaVio
{
    /// <summary>
    /// The signed-in user's data kept for the REST API: the game preferences (colour order) and
    /// the rank. The preferences start as the defaults and are what local games use.
    /// </summary>
    public class RestAPIHandler
    {
        /// <summary>
        /// The user's game preferences; never null.
        /// </summary>
        public UserGameData GameData { get; private set; } = new UserGameData();

        /// <summary>
        /// Null until a rank has been received for the user.
        /// </summary>
        public UserRankGetUserRankData RankInfo { get; private set; }

        /// <summary>
        /// Asks the REST API for the signed-in user's rank in this game and game data, keeps them in RankInfo and GameData,
        /// then calls aDone; asked each time the lobby is entered (after the sign-in and after a game), and by the Profile's
        /// sign-in before the Profile shows them.
        /// </summary>
        public void RequestRankAndGameData(Action aDone = null)
        {
            int userId = TorsaNix.Foundation.CoreApplication.Instance.OAuthGate.UserDetails.UserId;
            new UserRankFetchEndpoint(userId, TorsaNix.Foundation.CoreApplication.Instance.NetworkParameters.GameType).Execute((result, webError) =>
            {
                if (webError == null) RankInfo = result;
                FetchGameData(new[] { userId }, gameData =>
                {
                    if (gameData.ContainsKey(userId)) GameData = gameData[userId];
                    aDone?.Invoke();
                });
            });
        }

        /// <summary>
        /// Keeps the preferences changed in the colour screen, held in GameData, on the account.
        /// </summary>
        public void PostUserGameData()
        {
            new UserGameDataUpdateEndpoint(TorsaNix.Foundation.CoreApplication.Instance.NetworkParameters.GameType, JsonConvert.SerializeObject(GameData)).Execute(null);
        }

        /// <summary>
        /// Fills each preference from its user's game data kept on the account; a user who kept none counts as
        /// choosing a random colour. The callback gets the same list back.
        /// </summary>
        public void RequestUsersColorPreferences(List<PlayerColorPreference> aPreferences, Action<List<PlayerColorPreference>> aCallback)
        {
            FetchGameData(aPreferences.Select(p => p.UserId).ToArray(), gameData =>
            {
                foreach (PlayerColorPreference preference in aPreferences)
                {
                    preference.Setup(gameData.ContainsKey(preference.UserId) ? gameData[preference.UserId] : null);
                }

                aCallback?.Invoke(aPreferences);
            });
        }

        //! The users' game data by user id; a failed call gives none
        private void FetchGameData(int[] aUserIds, Action<Dictionary<int, UserGameData>> aCallback)
        {
            new UserGameDataFetchEndpoint(aUserIds, TorsaNix.Foundation.CoreApplication.Instance.NetworkParameters.GameType)
                .Execute((result, webError) => aCallback((result ?? new Dictionary<int, string>()).ToDictionary(p => p.Key, p => JsonConvert.DeserializeObject<UserGameData>(p.Value))));
        }
    }
}
