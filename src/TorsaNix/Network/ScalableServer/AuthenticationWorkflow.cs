/*
 * Follows each ServerConnection connection through sign-in. On connect it gets a private token
 * from the OAuthGate and sends an AsyncAuthRequest. The server's answer, its refusal or a
 * disconnect then comes back through the connection's events. The handlers move
 * AuthenticationState among NotAuthenticated, Authenticating and Authenticated and raise
 * Authenticated, FailedToAuthenticate or DeAuthenticated. The Session received on success outlives
 * sign-out and is sent with the next request.
 */
using System;
using com.zenmerix;
using com.zenmerix.async;
using com.zenmerix.mm;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using UnityEngine;

namespace TorsaNix.Network.ScalableServer
{
    /// <summary>
    /// Signs the player in on the scalable server each time the connection comes up, with the
    /// REST API's private access token; the server answers with the player and the session.
    /// </summary>
    public class AuthenticationWorkflow : IDisposable
    {
        private const string _kModuleName = "AuthenticationWorkflow";

        private readonly ServerConnection _serverConnection;

        public event Action Authenticated;
        public event Action DeAuthenticated;
        public event Action FailedToAuthenticate;

        public AuthenticationState AuthenticationState { get; private set; } = AuthenticationState.NotAuthenticated;
        public Player AuthenticatedPlayer { get; private set; }
        /// <summary>
        /// This is kept across disconnects and sign-outs; only a new AsyncConnectedRequest replaces
        /// it.
        /// </summary>
        public Session Session { get; private set; }
        //! The device's push notification token, when it registered for them
        public string PushNotificationToken { get; set; }

        /// <summary>
        /// Subscribes to the connection at once, and Dispose must run to detach these handlers.
        /// </summary>
        public AuthenticationWorkflow(ServerConnection serverConnection)
        {
            _serverConnection = serverConnection;
            _serverConnection.ConnectedToServer += _ServerConnectionDidConnect;
            _serverConnection.DisconnectedFromServer += _ServerConnectionDidDisconnect;
            _serverConnection.DidReceiveRequest += _ServerConnectionDidReceiveRequest;
        }

        public void Dispose()
        {
            _serverConnection.ConnectedToServer -= _ServerConnectionDidConnect;
            _serverConnection.DisconnectedFromServer -= _ServerConnectionDidDisconnect;
            _serverConnection.DidReceiveRequest -= _ServerConnectionDidReceiveRequest;
        }

        private void _ServerConnectionDidConnect()
        {
            // The state is set before the token request, so a disconnect during the wait counts as
            // a failure.
            AuthenticationState = AuthenticationState.Authenticating;
            var oAuthGate = CoreApplication.Instance.OAuthGate;
            oAuthGate.GetPrivateAccessToken(true, error =>
            {
                if (error != null)
                {
                    GalterixLogger.Warning(_kModuleName, "No private token to sign in with: " + error);
                    _Fail();
                    return;
                }

                // A missing game type is sent as an empty string. The user agent reads as product
                // name, slash, version, with the operating system as the full agent.
                var request = new AsyncAuthRequest
                {
                    PartnerToken = new PartnerToken { Token = oAuthGate.PrivateAccessToken },
                    GameType = _serverConnection.NetworkParameters.GameType ?? "",
                    UserAgent = new AsyncAuthRequest.Types.UserAgent { UserAgent_ = Application.productName + "/" + Application.version, FullUserAgent = SystemInfo.operatingSystem }
                };
                // Resends the session from an earlier sign-in, when there was one.
                if (Session != null)
                    request.Session = Session;
                _serverConnection.SendRequest(new Message { AsyncAuthRequest = request });
            });
        }

        private void _ServerConnectionDidReceiveRequest(Message message, long packetId)
        {
            switch (message.RequestCase)
            {
                case Message.RequestOneofCase.AsyncConnectedRequest:
                    AuthenticatedPlayer = message.AsyncConnectedRequest.Player;
                    Session = message.AsyncConnectedRequest.Session;
                    AuthenticationState = AuthenticationState.Authenticated;
                    GalterixLogger.Info(_kModuleName, $"Authenticated as {AuthenticatedPlayer?.Name} ({AuthenticatedPlayer?.WWWId})");
                    Authenticated?.Invoke();
                    break;

                case Message.RequestOneofCase.AsyncConnectionErrorRequest:
                    GalterixLogger.Warning(_kModuleName, "Authentication refused: " + message.AsyncConnectionErrorRequest.Code);
                    _Fail();
                    break;

                case Message.RequestOneofCase.AsyncDisconnectRequest:
                    _SignOut();
                    break;
            }
        }

        /// <summary>
        /// A drop while sign-in is pending counts as a failure. Any other drop goes through
        /// _SignOut, which does nothing unless signed in.
        /// </summary>
        private void _ServerConnectionDidDisconnect()
        {
            if (AuthenticationState == AuthenticationState.Authenticating)
                _Fail();
            else
                _SignOut();
        }

        /// <summary>
        /// Leaves AuthenticatedPlayer and Session as they were.
        /// </summary>
        private void _Fail()
        {
            AuthenticationState = AuthenticationState.NotAuthenticated;
            FailedToAuthenticate?.Invoke();
        }

        private void _SignOut()
        {
            // Keeps DeAuthenticated from firing twice, for example when an AsyncDisconnectRequest
            // is followed by the connection closing.
            if (AuthenticationState != AuthenticationState.Authenticated)
                return;
            AuthenticationState = AuthenticationState.NotAuthenticated;
            AuthenticatedPlayer = null;
            DeAuthenticated?.Invoke();
        }
    }
}
