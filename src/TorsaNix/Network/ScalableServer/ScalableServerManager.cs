/*
 * Unity component that builds the server connection and all workflows from network parameters,
 * exposes them as properties, and disposes them when the application quits. Initialize creates the
 * connection first, then the workflows that take it or the authentication workflow in their
 * constructors. The presence manager comes last because its Init reads the connection and
 * authentication workflow back from this component. Pause state is recorded and forwarded to the
 * connection.
 */
using TorsaNix.Foundation;
using UnityEngine;


namespace TorsaNix.Network.ScalableServer
{
    public class ScalableServerManager : MonoBehaviour
    {
        #region Constants and members

        private const string _kModuleName = "ScalableServerManager";

        private NetworkParameters _networkParameters;

        #endregion

        #region Properties

        public ServerConnection ServerConnection { get; private set; }
        public AuthenticationWorkflow AuthenticationWorkflow { get; private set; }
        public HeartbeatWorkflow HeartbeatWorkflow { get; private set; }
        public LobbyWorkflow LobbyWorkflow { get; private set; }
        public GeneralWorkflow GeneralWorkflow { get; private set; }
        public GameWorkflow GameWorkflow { get; private set; }
        public ChatWorkflow ChatWorkflow { get; private set; }

        public LobbyPresenceManager LobbyPresenceManager { get; private set; }

        public ScalableServerLog ScalableServerLog { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Must run before the properties are used and before a quit or pause, since those handlers
        /// call members on the properties directly.
        /// </summary>
        public void Initialize(NetworkParameters networkParameters)
        {
            _networkParameters = networkParameters;
            
            ServerConnection = new ServerConnection(_networkParameters);
            AuthenticationWorkflow = new AuthenticationWorkflow(ServerConnection);
            HeartbeatWorkflow = new HeartbeatWorkflow(ServerConnection, AuthenticationWorkflow);
            LobbyWorkflow = new LobbyWorkflow(ServerConnection, AuthenticationWorkflow);
            GeneralWorkflow = new GeneralWorkflow();
            GeneralWorkflow.Init(this);
            GameWorkflow = new GameWorkflow();
            GameWorkflow.Init(this);
            ChatWorkflow = new ChatWorkflow();
            ChatWorkflow.Init(this);
            LobbyPresenceManager = new LobbyPresenceManager();
            LobbyPresenceManager.Init(this);

            // The debug log is created only when the debug parameters exist and enable it;
            // otherwise ScalableServerLog stays null, which is why quit uses a null-conditional
            // call.
            if (CoreApplication.Instance.CoreApplicationDelegate.debugToolsParameters?.enableScalableServerLog ?? false)
            {
                ScalableServerLog = new ScalableServerLog (CoreApplication.Instance.CoreApplicationDelegate.debugToolsParameters.scalableServerLogSize);
                ScalableServerLog.StartListening ();
            }

        }

        /// <summary>
        /// Unity message: stops the optional log, then disposes each component and clears its
        /// property.
        /// </summary>
        private void OnApplicationQuit()
        {
            ScalableServerLog?.StopListening();

            ServerConnection.Dispose();
            ServerConnection = null;

            AuthenticationWorkflow.Dispose();
            AuthenticationWorkflow = null;

            HeartbeatWorkflow.Dispose();
            HeartbeatWorkflow = null;

            LobbyWorkflow.Dispose();
            LobbyWorkflow = null;

            GeneralWorkflow.Dispose();
            GeneralWorkflow = null;
            
            GameWorkflow.Dispose();
            GameWorkflow = null;

            ChatWorkflow.Dispose();
            ChatWorkflow = null;

            LobbyPresenceManager.Dispose();
            LobbyPresenceManager = null;
        }

        public bool IsApplicationPaused { get; private set; }
        
        /// <summary>
        /// Unity message: stores the state for IsApplicationPaused, then forwards it to the
        /// connection.
        /// </summary>
        void OnApplicationPause(bool isPaused)
        {
            IsApplicationPaused = isPaused;
            
            ServerConnection.OnApplicationPause(isPaused);
        }

        #endregion
    }
}
