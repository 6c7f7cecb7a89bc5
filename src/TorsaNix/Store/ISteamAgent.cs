using System;
using TorsaNix.Network;
using TorsaNix.Network.RestApi;
using com.zenmerix.@async;

namespace TorsaNix.Store
{
    /// <summary>
    /// NONE is 0, the default of an unset field; the members are single values, not combinable
    /// flags.
    /// </summary>
    public enum EPlatformType
    {
        NONE,
        STEAM,
		GOG,
		EPIC
    }

    /// <summary>
    /// Agent giving the game access to the Steam platform
    /// </summary>
    public interface ISteamAgent : IDisposable
    {
        /// <summary>
        /// Partner data of the currently logged Steam user
        /// </summary>
        UserPartnerPartnerData Me { get; }

        /// <summary>
        /// Returns the Steam AppId value.
        /// </summary>
        uint SteamAppId { get; }

        /// <summary>
        /// Returns the Steam SessionTicket value.
        /// </summary>
        String SessionTicket { get; }
		
		/// <summary>
		/// Initialized the steam context. Must be done before trying to get the user info.
		/// </summary>
		/// <param name="steamGameID">The Steam game identifier.</param>
		void Init(uint steamGameID);

		/// <summary>
		/// Update this agent, call this method once per frame.
		/// </summary>
		void Update();

        /// <summary>
        /// Link the currently logged steam account to the nordadex user account
        /// </summary>
        /// <param name="gate">The OAuth gate to access the backend.</param>
        /// <param name="onComplete">Callback called when the service is completed.</param>
        void LinkSteamAccount(OAuthGate gate, Action onComplete);

        bool IsValid { get; }

        /// <summary>
        /// Reports the result as a bool instead of throwing, so callers must check it to notice a
        /// failed unlock.
        /// </summary>
        bool UnlockAchievement(string achievementName);
    }
}
