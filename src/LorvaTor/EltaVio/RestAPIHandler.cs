using System;
using System.Collections.Generic;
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
        /// Asks the REST API for the signed-in user's rank in this game and keeps it in RankInfo; asked
        /// each time the lobby is entered, after the sign-in and after a game.
        /// </summary>
        public void RequestRankInfo()
        {
            new UserRankFetchEndpoint(TorsaNix.Foundation.CoreApplication.Instance.OAuthGate.UserDetails.UserId, TorsaNix.Foundation.CoreApplication.Instance.NetworkParameters.GameType)
                .Execute((result, webError) => { if (webError == null) RankInfo = result; });
        }

        /// <summary>
        /// The preferences changed in the colour screen are the ones held in GameData; the REST
        /// endpoint that would store them for the account is not part of the project, so they stay
        /// on this device for this session.
        /// </summary>
        public void PostUserGameData()
        {
            TorsaNix.Utils.AsmoLogger.Info("RestAPIHandler", "Game data kept locally: random colour " + GameData.RandomColor);
        }

        /// <summary>
        /// Fills each preference from the user's game data: the signed-in user's own data is known
        /// here, every other user counts as choosing a random colour. The callback gets the same
        /// list back.
        /// </summary>
        public void RequestUsersColorPreferences(List<PlayerColorPreference> aPreferences, Action<List<PlayerColorPreference>> aCallback)
        {
            var persistence = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence;
            int connectedUserId = persistence != null && persistence.ConnectedPlayer != null ? persistence.ConnectedPlayer.WWWId : -1;

            foreach (PlayerColorPreference preference in aPreferences)
            {
                preference.Setup(preference.UserId == connectedUserId ? GameData : null);
            }

            aCallback?.Invoke(aPreferences);
        }
    }
}
