/*
 * Meets an online requirement by checking network reachability, reusing an already authenticated
 * scalable server session when there is one, and otherwise getting a private access token if
 * needed, connecting to the server and waiting for the authentication workflow's result. Outcomes
 * are reported through the base class callbacks that MeetRequirements stores first. The handlers
 * are attached just before each asynchronous step and each handler detaches itself and its partner
 * when it fires. This way the instance listens only while one step of an attempt is pending.
 */
using TorsaNix.Network.ScalableServer;
using TorsaNix.Utils;
using System;
#pragma warning disable CS0108, CS0114
namespace TorsaNix.UserInterface
{
    public class InternetConnectionWithScalableServerConnectionRequiredStatus : RequiredOnlineStatus
    {
        override public void MeetRequirements(Action onSuccess, Action onFailure)
        {
            // Stored before any branch so that later calls, including those from event handlers
            // running after this method returns, report to these actions.
            SetCallbacks(onSuccess, onFailure);

            var authenticationManager = Foundation.CoreApplication.Instance.OAuthGate;
            var scalableServerManager = Foundation.CoreApplication.Instance.ScalableServerManager;

            // An unreachable network fails at once, before any token or server work.
            if (!Foundation.CoreApplication.Instance.CommunityHub.IsNetworkReachable)
            {
                CallOnFailure();
            }
            else if (scalableServerManager.AuthenticationWorkflow.AuthenticationState == AuthenticationState.Authenticated)
            {
                // An existing authenticated session is reused: the current connection is kept from
                // being dropped later and success is reported without reconnecting.
                scalableServerManager.ServerConnection.PreventFromDelayedDisconnection();
                CallOnSuccess();
            }
            else if (!authenticationManager.HasPrivateToken)
            {
                // A null error means the token was obtained, and only then does the connection
                // attempt start.
                authenticationManager.GetPrivateAccessToken(false, error =>
                {
                    if (error == null)
                    {
                        _ConnectToScalableServer();
                    }
                    else
                    {
                        CallOnFailure();
                    }
                });
            }
            else
            {
                _ConnectToScalableServer();
            }
        }

        void _ConnectToScalableServer()
        {
            var connection = Foundation.CoreApplication.Instance.ScalableServerManager.ServerConnection;
            // Both handlers are attached before Connect so that an outcome raised while Connect
            // runs is not missed.
            connection.ConnectedToServer += _ConnectedToScalableServer;
            connection.FailedToConnectToServer += _FailedToConnectToScalableServer;
            connection.Connect();
        }

        void _FailedToConnectToScalableServer()
        {
            var connection = Foundation.CoreApplication.Instance.ScalableServerManager.ServerConnection;
            // Both handlers are removed together so that neither fires again for this attempt.
            connection.ConnectedToServer -= _ConnectedToScalableServer;
            connection.FailedToConnectToServer -= _FailedToConnectToScalableServer;
            CallOnFailure();
        }

        void _ConnectedToScalableServer()
        {
            var scalableServerManager = Foundation.CoreApplication.Instance.ScalableServerManager;
            scalableServerManager.ServerConnection.ConnectedToServer -= _ConnectedToScalableServer;
            scalableServerManager.ServerConnection.FailedToConnectToServer -= _FailedToConnectToScalableServer;

            var authentificationWorkflow = scalableServerManager.AuthenticationWorkflow;
            // Connecting alone does not report success. Nothing here starts authentication, so the
            // result comes from the workflow's own events.
            authentificationWorkflow.Authenticated += _AuthenticationWorkflowDidAuthenticate;
            authentificationWorkflow.FailedToAuthenticate += _AuthenticationWorkflowFailedToAuthenticate;
        }
        void _AuthenticationWorkflowDidAuthenticate()
        {
            var authentificationWorkflow = Foundation.CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow;
            // The pair is detached before reporting so that a later authentication event does not
            // call back into this instance.
            authentificationWorkflow.Authenticated -= _AuthenticationWorkflowDidAuthenticate;
            authentificationWorkflow.FailedToAuthenticate -= _AuthenticationWorkflowFailedToAuthenticate;
            CallOnSuccess();
        }

        void _AuthenticationWorkflowFailedToAuthenticate()
        {
            var authentificationWorkflow = Foundation.CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow;
            authentificationWorkflow.Authenticated -= _AuthenticationWorkflowDidAuthenticate;
            authentificationWorkflow.FailedToAuthenticate -= _AuthenticationWorkflowFailedToAuthenticate;
            CallOnFailure();
        }
    }
}
