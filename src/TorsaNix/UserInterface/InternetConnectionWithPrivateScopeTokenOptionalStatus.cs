/*
 * Checks, in order, that the network is reachable and that a private access token is held. If
 * neither settles it, a token is requested with the flag set to true. Exactly one of the stored
 * success or failure callbacks is called.
 */
using System;

using TorsaNix.Foundation;
using TorsaNix.Network;

namespace TorsaNix.UserInterface
{
    public class InternetConnectionWithPrivateScopeTokenOptionalStatus : RequiredOnlineStatus
    {
        #region RequiredOnlineStatus

        public override void MeetRequirements(Action onSuccess, Action onFailure)
        {
            // The callbacks are stored first, so every branch below, including the asynchronous
            // one, can report through them.
            SetCallbacks(onSuccess, onFailure);

            OAuthGate oAuth = CoreApplication.Instance.OAuthGate;

            if (!CoreApplication.Instance.CommunityHub.IsNetworkReachable)
            {
                CallOnFailure();
            }
            else if (oAuth.HasPrivateToken)
            {
                CallOnSuccess();
            }
            else
            {
                oAuth.GetPrivateAccessToken(true, error =>
                {
                    // Any non-null error counts as failure; a null error means the token was
                    // obtained.
                    if (error != null)
                        CallOnFailure();
                    else
                        CallOnSuccess();
                });
            }
        }

        #endregion
    }
}
