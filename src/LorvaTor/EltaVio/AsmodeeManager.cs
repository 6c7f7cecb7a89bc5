/*
 * Tracks the player's online authentication status, drives the server connection each frame, and
 * forwards certain in-game inputs to the game server. Each Update recomputes the status from the
 * core application's network, token, user and server-authentication state. The result is stored in
 * m_State, and AuthenticationStateDidChange is raised only when it differs from the previous
 * value. Login asks the community hub for an online status and records failure in a flag that the
 * status computation reads. Start creates the handlers, hooks hub startup to an optional login,
 * starts the connection state machine and subscribes to input events; OnDestroy detaches the
 * listeners and ends the machine.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using TorsaNix.Foundation;
using TorsaNix.Network.RestApi;
using TorsaNix.Network.ScalableServer;
using TorsaNix.UserInterface;
using TorsaNix.Utils;
using com.zenmerix.@async;

namespace LorvaTor.EltaVio
{
    public class AsmodeeManager : MonoSingleton<AsmodeeManager>
    {
        public enum AuthenticationState
        {
            Unknown,
            NoNetwork,
            Error,
            NotAuthenticated,
            AuthenticatingToRestAPI,
            AuthenticatingToScalableServer,
            Authenticated
        }

        /// <summary>
        /// Starts as Unknown, the enum's default, until the first computation.
        /// </summary>
        private AuthenticationState m_State;

        public AuthenticationState State
        {
            get
            {
                // Reading State recomputes first, so a getter can raise
                // AuthenticationStateDidChange; the CachedValue members only read the stored
                // value.
                ComputeAuthenticationState();
                return m_State;
            }
        }

        public AuthenticationState StateCachedValue
        {
            get
            {
                return m_State;
            }
        }

        public bool IsAuthenticated
        {
            get
            {
                return State == AuthenticationState.Authenticated;
            }
        }

        public bool IsAuthenticatedCachedValue
        {
            get
            {
                return m_State == AuthenticationState.Authenticated;
            }
        }

        public event Action<AuthenticationState> AuthenticationStateDidChange;

        /// <summary>
        /// Set by Login's failure callback and cleared by its success callback. While set, the
        /// status is Error whenever the core application exists and the network is reachable.
        /// </summary>
        private bool          m_FailedToAuthenticate;

        public const int    NB_GAMES_FOR_RANKING = 20;
        public const string DEFAULT_PRIVATE_GAME_PASSWORD = "private_game";

        public        ServerConnectionHandler ServerConnectionHandler { get; private set; }
        public        RestAPIHandler          RestApiHandler          { get; private set; }
        [UnityEngine.SerializeField]
        private LorvaTor.StateMachine.SimpleStateMachine m_ConnectionStateMachine;

        protected virtual void Start()
        {
            ServerConnectionHandler = new ServerConnectionHandler();

            RestApiHandler = new RestAPIHandler();

            // Subscribing and then calling directly covers both a hub that starts later and one
            // already running; LinkCommunityHub returns early when the hub is not launched.
            CoreApplication.Instance.CommunityHubLauncher.communityHubDidStart += LinkCommunityHub;

            LinkCommunityHub();
            m_ConnectionStateMachine.Begin(null);

            AttachListeners();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            DetachListeners();
            m_ConnectionStateMachine.End();
        }

        /// <summary>
        /// Checks run in priority order: missing core application, no network, a recorded login
        /// failure, then token and user state. Example: with a private token and user details
        /// loaded but the scalable-server workflow Idle, the result is NotAuthenticated. Any other
        /// non-authenticated workflow state gives AuthenticatingToScalableServer.
        /// </summary>
        private void ComputeAuthenticationState()
        {
            var newState = AuthenticationState.Unknown;
            if (!CoreApplication.HasInstance)
                newState = AuthenticationState.NotAuthenticated;
            else if (!CoreApplication.Instance.CommunityHub.IsNetworkReachable)
                newState = AuthenticationState.NoNetwork;
            else if (m_FailedToAuthenticate)
                newState = AuthenticationState.Error;
            else if (CoreApplication.Instance.OAuthGate.HasPrivateToken)
            {
                // A token without user details means the REST step has not finished.
                if (CoreApplication.Instance.OAuthGate.UserDetails == null)
                    newState = AuthenticationState.AuthenticatingToRestAPI;
                else if (CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.AuthenticationState == TorsaNix.Network.ScalableServer.AuthenticationState.Authenticated)
                    newState = AuthenticationState.Authenticated;
                else
                {
                    switch (CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.AuthenticationState)
                    {
                        case TorsaNix.Network.ScalableServer.AuthenticationState.Idle:
                            newState = AuthenticationState.NotAuthenticated;
                            break;
                        default:
                            newState = AuthenticationState.AuthenticatingToScalableServer;
                            break;
                    }
                }
            }
            else if (CoreApplication.Instance.OAuthGate.IsRetrievingPrivateToken)
                newState = AuthenticationState.AuthenticatingToRestAPI;
            else
                newState = AuthenticationState.NotAuthenticated;

            bool stateHasChanged = newState != m_State;

            m_State = newState;
            if (stateHasChanged)
            {
                AsmoLogger.Info("AsmodeeManager", string.Format("AuthenticationState:{0}", m_State));
                AuthenticationStateDidChange?.Invoke(m_State);
            }
        }

        #region Community Hub

        private void LinkCommunityHub()
        {
            if (!CoreApplication.Instance.CommunityHubLauncher.IsCommunityHubLaunched)
                return;

            Login(true);
        }

        protected virtual void Update()
        {
            // Skips everything, including the connection handler and the state machine, until the
            // core application exists.
            if (!CoreApplication.HasInstance)
                return;

            ComputeAuthenticationState();

            ServerConnectionHandler.Update();
            m_ConnectionStateMachine.Update();
        }

        public void Login(bool optional, System.Action onSuccess = null, System.Action onFailure = null)
        {
            // The flag only selects which online-status type the hub is asked for: the
            // optional-connection type or the required-connection one.
            var onlineStatus = optional ? typeof(InternetConnectionWithScalableServerConnectionOptionalStatus) : typeof(InternetConnectionWithScalableServerConnectionRequiredStatus);
            CoreApplication.Instance.CommunityHub.RequireOnlineStatus(onlineStatus, () =>
            {
                m_FailedToAuthenticate = false;
                onSuccess?.Invoke();
            }, () =>
            {
                m_FailedToAuthenticate = true;
                onFailure?.Invoke();
            });
        }

        #endregion

        #region GameStartedListener
        private void AttachListeners()
        {
            RequestInputState<GameActionEvent>     .PlayerInputSent += OnActionInputSent;
            RequestInputState<SelectResearchCardsEvent>.PlayerInputSent += OnResearchInputSent;
        }

        private void DetachListeners()
        {
            RequestInputState<GameActionEvent>     .PlayerInputSent -= OnActionInputSent;
            RequestInputState<SelectResearchCardsEvent>.PlayerInputSent -= OnResearchInputSent;
        }

        private void OnActionInputSent(GameActionEvent aInput)
        {

            TM_GameInfo          gameInfo         = ServerConnectionHandler.GameInfo;
            ServerConnection     serverConnection = ServerConnectionHandler.ServerConnection;

            // Relies on the connection-state enum order: any state before InRoom means there is no
            // room to send to.
            if (!gameInfo.IsOnline || (serverConnection.ConnectionState < ServerConnection.ConnectionStateEnum.InRoom))
                return;

            // Only turn-ending inputs (pass or end turn) request the clocks from the server.
            if (aInput.TurnEndType == (int)EEndTurnType.Pass ||
                aInput.TurnEndType == (int)EEndTurnType.EndTurn)
            {
                serverConnection.SendGetClocksRequest(gameInfo.GameID);
            }
        }

        private void OnResearchInputSent(SelectResearchCardsEvent aInput)
        {
            // Sends the ready message once the connection has reached a room, using the local
            // player ID carried by the input.
            if(ServerConnectionHandler.ServerConnection.ConnectionState < ServerConnection.ConnectionStateEnum.InRoom)
            {
                return;
            }

            var playerReadyMessage = new RentaBex.WelviNor.Game.Domain.Message.PlayerReadyMessage(aInput.PlayerLocalID);    
            ServerConnectionHandler.SendPlayerReadyMessage(playerReadyMessage);    
        }

        #endregion
    }
}
