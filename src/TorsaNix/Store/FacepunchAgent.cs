/*
 * Builds the Steam agent on the Facepunch Steamworks library. It starts the Steam client, exposes
 * the current user's Steam ID, the app ID and a hex session ticket, links the Steam account to the
 * game's own account through a REST endpoint, and triggers Steam achievements. Init must succeed
 * before the other members are useful. Update must be called regularly to pump Steam callbacks,
 * and Dispose shuts the client down.
 */
namespace TorsaNix.Store
{
    using TorsaNix.Network;
    using TorsaNix.Network.RestApi;
    using TorsaNix.Utils;
    using Steamworks;
    using Steamworks.Data;
    using System;

    /// <summary>
    /// Facepunch agent.
    /// </summary>
    public class FacepunchAgent : ISteamAgent, IDisposable
    {
        private const string _kModuleName = "FacepunchAgent";

        /// <summary>
        /// Returns null while the Steam client is not valid; otherwise builds partner data from the
        /// current Steam ID.
        /// </summary>
        public UserPartnerPartnerData Me
        {
            get
            {
                if (!IsValid)
                    return null;
                return new UserPartnerPartnerData(12, SteamClient.SteamId.ToString());
            }
        }

        public uint SteamAppId
        {
            get
            {
                return SteamClient.AppId;
            }
        }

        /// <summary>
        /// Requests a new auth session ticket on every read and formats its bytes as uppercase hex
        /// without separators; for example, bytes 0x1A and 0x2B become "1A2B".
        /// </summary>
        public string SessionTicket
        {
            get
            {
                return BitConverter.ToString(SteamUser.GetAuthSessionTicket().Data).Replace("-", string.Empty);
            }
        }

        public bool IsValid
        {
            get
            {
                return SteamClient.IsValid;
            }
        }

        public void Init(uint steamGameId)
        {
            GalterixLogger.Debug(_kModuleName, "Initializing Steam client");

            // If Steam reports that the game must be relaunched through it, this instance quits.
            if (SteamClient.RestartAppIfNecessary(steamGameId))
            {
                UnityEngine.Application.Quit();
                return;
            }
            try
            {
                SteamClient.Init(steamGameId, true);
            }
            catch (System.Exception e)
            {
                // Steamworks is not initialized
                // Problem : steam not started OR game not launched from steam (in debug)
                GalterixLogger.Error(_kModuleName, "Couldn't initialize a Steam client: " + e.Message);
                UnityEngine.Application.Quit();
                return;
            }

            // Init can return without throwing yet leave the client invalid; in that case Steam is
            // shut down and the application quits.
            if (!SteamClient.IsValid)
            {
                GalterixLogger.Error(_kModuleName, "Steam client has not been correctly initialized.");
                SteamClient.Shutdown();
                UnityEngine.Application.Quit();
            }

            GalterixLogger.Info(_kModuleName, "Steam client initialized.");
        }

        /// <summary>
        /// onComplete is required and is called on each outcome (invalid client, successful link or
        /// failed link); the outcome itself is reported only through the log.
        /// </summary>
        public void LinkSteamAccount(OAuthGate gate, Action onComplete)
        {
            GalterixLogger.Debug("FacepunchAgent.sender", "Trying to link a steam account...");

            if (onComplete == null)
            {
                throw new System.Exception("onComplete must not be null");
            }

            if (false == IsValid)
            {
                GalterixLogger.Error(_kModuleName, "Steam Client not instantiated");
                onComplete();
                return;
            }

            UserPartnerPartnerData partner = Me;
            // The request carries only the Steam partner from Me, which is non-null here because
            // IsValid was checked above.
            UserPartnerLinkUnlinkPartnersEndpoint endpoint = new UserPartnerLinkUnlinkPartnersEndpoint(new UserPartnerPartnerData[] { partner }, null, gate);
            endpoint.Execute(delegate (WebError error)
            {
                if (error == null)
                {
                    GalterixLogger.Info("FacepunchAgent.receiver", "Account successfully linked to steam", Reflection.HashtableFromObject(partner));
                    onComplete();
                    return;
                }

                // On failure, collects status and error, then adds description and code when the
                // error converts to ApiResponseError, and error details when it converts to
                // ApiResponseLinkUnlinkMultipleError.
                System.Collections.Hashtable parameters = new System.Collections.Hashtable();
                parameters.Add("status", error.status);
                parameters.Add("error", error.error);

                // parametersError refers to the same Hashtable as parameters, not to a copy.
                System.Collections.Hashtable parametersError = parameters;
                ApiResponseError childError = (ApiResponseError)error.ToChildError<ApiResponseError>();
                if (childError != null)
                {
                    parametersError.Add("description", childError.error_description);
                    parametersError.Add("error code", childError.error_code);
                }
                ApiResponseLinkUnlinkMultipleError childError2 = error.ToChildError<ApiResponseLinkUnlinkMultipleError>();
                if (childError2 != null)
                {
                    parametersError.Add("error_details", Reflection.HashtableFromObject(childError2.error_details));
                }
                GalterixLogger.Error("FacepunchAgent.receiver", "Unable to link the account to steam", parametersError);
                onComplete();
            });
        }

        /// <summary>
        /// Pumps pending Steam callbacks; it must be called regularly for Steam results to arrive.
        /// </summary>
        public void Update()
        {
            SteamClient.RunCallbacks();
        }

        /// <summary>
        /// Returns true when a Steam achievement with exactly this identifier exists and Trigger
        /// was called on it, and false for blank names or unknown identifiers. The achievement list
        /// is searched linearly.
        /// </summary>
        public bool UnlockAchievement(string achievementName)
        {
            if (string.IsNullOrWhiteSpace(achievementName))
            {
                GalterixLogger.Error(_kModuleName, $"Try to unlock achievement with a null name");
                return false;
            }

            foreach (Achievement achievement in SteamUserStats.Achievements)
            {
                if (achievement.Identifier == achievementName)
                {
                    achievement.Trigger();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Ends the Steam client started by Init.
        /// </summary>
        public void Dispose()
        {
            SteamClient.Shutdown();
        }
    }
}
