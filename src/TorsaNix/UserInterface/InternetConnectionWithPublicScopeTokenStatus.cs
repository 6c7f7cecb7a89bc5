/*
 * Requires a reachable network and a public access token. An unreachable network fails at once, an
 * existing public token succeeds at once, and otherwise a public token is requested and its error
 * decides the result.
 */
using System;

using TorsaNix.Foundation;
using TorsaNix.Network;

namespace TorsaNix.UserInterface
{
    public class InternetConnectionWithPublicScopeTokenStatus : RequiredOnlineStatus
    {
        #region RequiredOnlineStatus

        public override void MeetRequirements(Action onSuccess, Action onFailure)
        {
            // The callbacks are stored before any check, so the asynchronous reply can report
            // through them.
            SetCallbacks(onSuccess, onFailure);

            OAuthGate oAuth = CoreApplication.Instance.OAuthGate;

            if (!CoreApplication.Instance.CommunityHub.IsNetworkReachable)
            {
                CallOnFailure();
            }
            else if (oAuth.HasPublicToken)
            {
                CallOnSuccess();
            }
            else
            {
                oAuth.GetPublicAccessToken(error =>
                {
                    // A non-null error from the public token request reports failure; null reports
                    // success.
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
