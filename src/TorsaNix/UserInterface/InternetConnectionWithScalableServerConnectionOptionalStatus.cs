/*
 * Brings the application to an authenticated scalable server session before reporting success. An
 * unreachable network fails at once. An already authenticated session is kept alive and succeeds.
 * Otherwise the code gets a private token if needed, connects, then waits for the authentication
 * workflow's result. Each stage subscribes to a pair of events and removes both handlers in
 * whichever handler fires, so a later connection or authentication does not call back into a
 * finished request.
 */
using System;

using TorsaNix.Foundation;
using TorsaNix.Network;
using TorsaNix.Network.ScalableServer;


namespace TorsaNix.UserInterface
{
    public class InternetConnectionWithScalableServerConnectionOptionalStatus : RequiredOnlineStatus
    {
        #region RequiredOnlineStatus

        public override void MeetRequirements(Action onSuccess, Action onFailure)
        {
            SetCallbacks(onSuccess, onFailure);

            OAuthGate            oAuth               = CoreApplication.Instance.OAuthGate;
            ScalableServerManager scalableServerManager = CoreApplication.Instance.ScalableServerManager;

            if (!CoreApplication.Instance.CommunityHub.IsNetworkReachable)
            {
                CallOnFailure();
                // The returns here and below end each branch, so only one path runs.
                return;
            }
            
            if (scalableServerManager.AuthenticationWorkflow.AuthenticationState == AuthenticationState.Authenticated)
            {
                // The already open connection is kept from its delayed disconnection before
                // success is reported.
                scalableServerManager.ServerConnection.PreventFromDelayedDisconnection();
                CallOnSuccess();
                return;
            }

            if(!oAuth.HasPrivateToken)
            {
                // The token request passes true, as in the optional private-token status. A failed
                // token request fails the whole requirement; a successful one goes on to connect.
                oAuth.GetPrivateAccessToken(true, error =>
                {
                    if (error != null)
                        CallOnFailure();
                    else
                        _ConnectToScalableServer();
                });
                return;
            }
            
            _ConnectToScalableServer();
        }

        void _ConnectToScalableServer()
        {
            ServerConnection serverConnection = CoreApplication.Instance.ScalableServerManager.ServerConnection;
            // The handlers are subscribed before Connect, so a result raised during that call is
            // not missed.
            serverConnection.ConnectedToServer += _ConnectedToScalableServer;
            serverConnection.FailedToConnectToServer += _FailedToConnectToScalableServer;
            serverConnection.Connect();
        }

        void _FailedToConnectToScalableServer()
        {
            ServerConnection serverConnection = CoreApplication.Instance.ScalableServerManager.ServerConnection;
            // Both connection handlers are removed, so a later connection attempt does not trigger
            // this request again.
            serverConnection.ConnectedToServer -= _ConnectedToScalableServer;
            serverConnection.FailedToConnectToServer -= _FailedToConnectToScalableServer;

            CallOnFailure();
        }

        void _ConnectedToScalableServer()
        {
            ScalableServerManager scalableServerManager = CoreApplication.Instance.ScalableServerManager;
            // After connecting, the connection handlers are swapped for authentication handlers.
            // This method does not report success; the result waits for the authentication
            // workflow.
            scalableServerManager.ServerConnection.ConnectedToServer -= _ConnectedToScalableServer;
            scalableServerManager.ServerConnection.FailedToConnectToServer -= _FailedToConnectToScalableServer;

            AuthenticationWorkflow authenticationWorkflow = scalableServerManager.AuthenticationWorkflow;
            authenticationWorkflow.Authenticated += _AuthenticationWorkflowDidAuthenticate;
            authenticationWorkflow.FailedToAuthenticate += _AuthenticationWorkflowFailedToAuthenticate;
        }

        void _AuthenticationWorkflowDidAuthenticate()
        {
            AuthenticationWorkflow authWorkflow = CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow;
            // Both workflow handlers are removed before success is reported, so a later
            // authentication does not report twice.
            authWorkflow.Authenticated -= _AuthenticationWorkflowDidAuthenticate;
            authWorkflow.FailedToAuthenticate -= _AuthenticationWorkflowFailedToAuthenticate;

            CallOnSuccess();
        }

        void _AuthenticationWorkflowFailedToAuthenticate()
        {
            AuthenticationWorkflow authWorkflow = CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow;
            // Removes the same pair as the success handler, then reports failure.
            authWorkflow.Authenticated -= _AuthenticationWorkflowDidAuthenticate;
            authWorkflow.FailedToAuthenticate -= _AuthenticationWorkflowFailedToAuthenticate;

            CallOnFailure();
        }
        #endregion
    }
}
