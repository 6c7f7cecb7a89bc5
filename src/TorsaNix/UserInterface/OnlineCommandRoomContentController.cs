/*
 * Drives a diagnostic panel for network reachability, OAuth tokens and the scalable server, and
 * lets the user switch server environment or host. Start paints all seven indicators with the
 * unavailable colour and fills the environment dropdown from the OAuth gate's credential list.
 * From then on, Update repaints each indicator and label every frame from the live state of the
 * token, connection, authentication, heartbeat and lobby objects. The change handlers write new
 * settings into the shared network parameters, reconnect only when already connected, and switch
 * back to the standard host view. Each indicator uses one of three colours: available, in progress
 * or unavailable.
 */
using System;
using System.Collections.Generic;
using TorsaNix.Foundation;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Network;
using TorsaNix.Utils;

using UnityEngine;
using UnityEngine.UI;

using TMPro;

namespace TorsaNix.UserInterface
{
	public class OnlineCommandRoomContentController : MonoBehaviour
	{
		[SerializeField] private Image _networkIndicator = null;
		[SerializeField] private TextMeshProUGUI _networkStatusLabel = null;

		[SerializeField] private Image _publicScopeTokenIndicator = null;
		[SerializeField] private Image _privateScopeTokenIndicator = null;
		[SerializeField] private TextMeshProUGUI _oauthStatusLabel = null;

		[SerializeField] private Image _serverConnectionIndicator = null;
		[SerializeField] private TextMeshProUGUI _serverConnectionStatusLabel = null;

		[SerializeField] private Image _serverAuthenticationIndicator = null;
		[SerializeField] private TextMeshProUGUI _serverAuthenticationStatusLabel = null;

		[SerializeField] private Image _serverHeartbeatIndicator = null;
		[SerializeField] private TextMeshProUGUI _serverHeartbeatStatusLabel = null;

		[SerializeField] private Image _serverLobbyIndicator = null;
		[SerializeField] private TextMeshProUGUI _serverLobbyStatusLabel = null;

		[Space]
		[SerializeField] private Color _availableColor;
		[SerializeField] private Color _inProgressColor;
		[SerializeField] private Color _unavailableColor;

		[Space]
		[SerializeField] private TMP_Dropdown _scalableServerEnvironmentDropDown = null;
		[SerializeField] private GameObject _scalableServerEnvironmentStandardContainer = null;
		[SerializeField] private GameObject _scalableServerEnvironmentCustomContainer = null;
		[SerializeField] private TextMeshProUGUI _scalableServerEnvironmentStandardHostLabel = null;
		[SerializeField] private TMP_InputField _scalableServerEnvironmentCustomHostInputField = null;

		[Space]
		[SerializeField] private List<Button> _sendRequestButtons = null;

		[Space]
		[SerializeField] private ToggleButton _onApplicationPauseToggleButton = null;

		/// <summary>
		/// Kept parallel to the dropdown options: entry i is the environment shown as option i, so
		/// the dropdown value indexes this list directly.
		/// </summary>
		private List<ScalableServerEnvironment> _scalableServerEnvironments = null;
		/// <summary>
		/// Local pause flag flipped by the toggle; it starts false and is not read back from the
		/// connection.
		/// </summary>
		private bool _onApplicationPause = false;

		private void Start()
		{
			_networkIndicator.color = _unavailableColor;

			_publicScopeTokenIndicator.color = _unavailableColor;
			_privateScopeTokenIndicator.color = _unavailableColor;

			_serverConnectionIndicator.color = _unavailableColor;
			_serverAuthenticationIndicator.color = _unavailableColor;
			_serverHeartbeatIndicator.color = _unavailableColor;
			_serverLobbyIndicator.color = _unavailableColor;

			// Environments are collected in credential order, and the dropdown options below are
			// added from this list in the same order, which keeps the indices aligned.
			var credentialsList = CoreApplication.Instance.OAuthGate.NetworkParameters.AllScalableServerCredentials;
			_scalableServerEnvironments = new List<ScalableServerEnvironment>();
			foreach (var e in credentialsList)
			{
				_scalableServerEnvironments.Add(e.scalableServerEnvironment);
			}

			_scalableServerEnvironmentDropDown.ClearOptions();
			foreach (var serverEnvironment in _scalableServerEnvironments)
			{
				var optionData = new TMP_Dropdown.OptionData();
				optionData.text = serverEnvironment.ToString();
				_scalableServerEnvironmentDropDown.options.Add(optionData);
			}

			// Starts in the standard host view with the custom input hidden, and shows the toggle
			// with the initial false pause flag.
			UpdateScalableServerEnvironment();
			UpdateOnApplicationPause();
		}

		private void Update()
		{
			// Until the community hub is launched nothing is refreshed, so the indicators keep the
			// unavailable colour set in Start.
			var isCommandRoomLaunched = CoreApplication.Instance.CommunityHubLauncher.IsCommunityHubLaunched;
			if (isCommandRoomLaunched == false)
			{
				return;
			}

			var coreApp = CoreApplication.Instance;
			var communityHub = coreApp.CommunityHub;
			var oAuthGate = coreApp.OAuthGate;
			var serverManager = coreApp.ScalableServerManager;

			// The indicator follows the hub's own reachability flag while the label below follows
			// Unity's reachability, so the two are computed independently.
			_networkIndicator.color = communityHub.IsNetworkReachable ? _availableColor : _unavailableColor;

			var networkReachability = Application.internetReachability;
			// There is no default branch: any other value leaves the previous label text in place.
			switch (networkReachability)
			{
				case NetworkReachability.NotReachable:
					{
						_networkStatusLabel.text = "Internet not reachable";
					}
					break;
				case NetworkReachability.ReachableViaLocalAreaNetwork:
					{
						_networkStatusLabel.text = "Internet reachable via local area network";
					}
					break;
				case NetworkReachability.ReachableViaCarrierDataNetwork:
					{
						_networkStatusLabel.text = "Internet reachable via carrier data network";
					}
					break;
			}

			// Each token indicator checks held, then retrieving, then neither, so a token that is
			// held while also being retrieved shows as available.
			if (oAuthGate.HasPublicToken)
			{
				_publicScopeTokenIndicator.color = _availableColor;
			}
			else if (oAuthGate.IsRetrievingPublicToken)
			{
				_publicScopeTokenIndicator.color = _inProgressColor;
			}
			else
			{
				_publicScopeTokenIndicator.color = _unavailableColor;
			}

			if (oAuthGate.HasPrivateToken)
			{
				_privateScopeTokenIndicator.color = _availableColor;
			}
			else if (oAuthGate.IsRetrievingPrivateToken)
			{
				_privateScopeTokenIndicator.color = _inProgressColor;
			}
			else
			{
				_privateScopeTokenIndicator.color = _unavailableColor;
			}

			// Expiration is the remaining time from now. The hh:mm:ss format shows only the hours
			// component, so 1 day 2 h 3 min 4 s displays as 02:03:04. A date already past gives a
			// negative span, which this custom format shows without a sign.
			if (oAuthGate.HasPublicToken || oAuthGate.HasPrivateToken)
			{
				var expiration = oAuthGate.TokenExpirationDate - DateTime.Now;
				_oauthStatusLabel.text = string.Format("{0}\nexpiration: {1:hh\\:mm\\:ss}", oAuthGate.TokenScope, expiration);
			}
			else
			{
				_oauthStatusLabel.text = "";
			}

			var serverConnection = serverManager.ServerConnection;
			{
				switch (serverConnection.ConnectionState)
				{
					case ConnectionState.FailedToConnect:
						{
							_serverConnectionIndicator.color = _unavailableColor;
							_serverConnectionStatusLabel.text = "Failed to connect";
						}
						break;
					case ConnectionState.Connecting:
						{
							_serverConnectionIndicator.color = _inProgressColor;
							_serverConnectionStatusLabel.text = "Connecting";
						}
						break;
					case ConnectionState.Connected:
						{
							_serverConnectionIndicator.color = _availableColor;

							var remoteIP = serverConnection.RemoteIP;
							// The IP is wrapped in a TextMeshPro link whose id is the IP itself,
							// which is the value OnHyperlinkClicked can copy to the clipboard.
							_serverConnectionStatusLabel.text = $"Connected - <link={remoteIP}><u>{remoteIP}</u></link>";
						}
						break;
					default:
						{
							_serverConnectionIndicator.color = _unavailableColor;
							_serverConnectionStatusLabel.text = "Not connected";
						}
						break;
				}
			}

			var authenticationWorkflow = serverManager.AuthenticationWorkflow;
			{
				switch (authenticationWorkflow.AuthenticationState)
				{
					// NotAuthenticated shares the default branch, so any state not listed reads as
					// not authenticated.
					case AuthenticationState.NotAuthenticated:
					default:
						{
							_serverAuthenticationIndicator.color = _unavailableColor;
							_serverAuthenticationStatusLabel.text = "Not authenticated";
						}
						break;
					case AuthenticationState.Authenticating:
						{
							_serverAuthenticationIndicator.color = _inProgressColor;
							_serverAuthenticationStatusLabel.text = "Authenticating";
						}
						break;
					case AuthenticationState.Authenticated:
						{
							_serverAuthenticationIndicator.color = _availableColor;

							var player = authenticationWorkflow.AuthenticatedPlayer;
							// The suffix is appended only when the push notification token is
							// neither null nor whitespace.
							var pushNotif = string.IsNullOrWhiteSpace(authenticationWorkflow.PushNotificationToken) ? "" : " [PUSH NOTIF]";
							_serverAuthenticationStatusLabel.text = $"Authenticated as {player.Name} ({player.WWWId}){pushNotif}";
						}
						break;
				}
			}

			var heartbeatWorkflow = serverManager.HeartbeatWorkflow;
			{
				switch (heartbeatWorkflow.HeartbeatState)
				{
					case HeartbeatState.Failure:
						{
							_serverHeartbeatIndicator.color = _unavailableColor;
							// The failed ping count is shown over a fixed 5 written into the text.
							_serverHeartbeatStatusLabel.text = $"Failure - Failed Ping {heartbeatWorkflow.FailedPingCount}/{5}";
						}
						break;
					case HeartbeatState.Unstable:
						{
							_serverHeartbeatIndicator.color = _inProgressColor;
							_serverHeartbeatStatusLabel.text = $"Unstable - Request round trip time: {heartbeatWorkflow.RequestRoundTripTime}s";
						}
						break;
					case HeartbeatState.Stable:
						{
							_serverHeartbeatIndicator.color = _availableColor;
							_serverHeartbeatStatusLabel.text = $"Stable - Request round trip time: {heartbeatWorkflow.RequestRoundTripTime}s - Failed Ping {heartbeatWorkflow.FailedPingCount}/{5}";
						}
						break;
					// Any other heartbeat state clears the label.
					default:
						{
							_serverHeartbeatIndicator.color = _unavailableColor;
							_serverHeartbeatStatusLabel.text = "";
						}
						break;
				}
			}

			var lobbyWorkflow = serverManager.LobbyWorkflow;
			{
				switch (lobbyWorkflow.LobbyState)
				{
					// Lobby states not listed fall into this Not in Lobby branch.
					case LobbyState.NotInLobby:
					default:
						{
							_serverLobbyIndicator.color = _unavailableColor;
							_serverLobbyStatusLabel.text = "Not in Lobby";
						}
						break;
					case LobbyState.EnteringLobby:
						{
							_serverLobbyIndicator.color = _inProgressColor;
							_serverLobbyStatusLabel.text = "Entering Lobby";
						}
						break;
					case LobbyState.ExitingLobby:
						{
							_serverLobbyIndicator.color = _inProgressColor;
							_serverLobbyStatusLabel.text = "Exiting Lobby";
						}
						break;
					case LobbyState.InLobby:
						{
							_serverLobbyIndicator.color = _availableColor;
							_serverLobbyStatusLabel.text = $"In Lobby - Players:{lobbyWorkflow.LobbyPlayers.Count} - Games:{lobbyWorkflow.LobbyGames.Count}";
						}
						break;
				}
			}

			// Request buttons are enabled only while the connection state is Connected, and this
			// is re-evaluated every frame.
			var allowToSendRequests = (serverConnection.ConnectionState == ConnectionState.Connected);
			_sendRequestButtons.ForEach(button =>
			{
				button.interactable = allowToSendRequests;
			});
		}

		/// <summary>
		/// Swaps to the editable host view, prefilled as host:port from the current parameters; for
		/// example, host h and port 443 give h:443.
		/// </summary>
		public void OnScalableServerEnvironmentHostClicked()
		{
			_scalableServerEnvironmentStandardContainer.SetActive(false);
			_scalableServerEnvironmentCustomContainer.SetActive(true);

			var oAuthGate = CoreApplication.Instance.OAuthGate;
			var networkParams = oAuthGate.NetworkParameters;

			_scalableServerEnvironmentCustomHostInputField.text = $"{networkParams.HostName}:{networkParams.HostPort}";
		}

		/// <summary>
		/// The selected environment is read by dropdown index. It is assigned, with a reconnect,
		/// only when it differs from the current one, and the standard view is restored either way.
		/// </summary>
		public void OnScalableServerEnvironmentChanged()
		{
			var newDropDownIndex = _scalableServerEnvironmentDropDown.value;
			var scalableServerEnvironment = _scalableServerEnvironments[newDropDownIndex];

			var oAuthGate = CoreApplication.Instance.OAuthGate;
			var networkParams = oAuthGate.NetworkParameters;
			if (scalableServerEnvironment != networkParams.ScalableServerEnvironment)
			{
				networkParams.ScalableServerEnvironment = scalableServerEnvironment;
				ReConnectIfNeeded();
			}

			UpdateScalableServerEnvironment();
		}

		public void OnScalableServerCustomHostChanged()
		{
			var hostWithPort = _scalableServerEnvironmentCustomHostInputField.text;
			// Splitting on ':' must give exactly two parts, so host:8080 is accepted, while host
			// alone, a:b:80 or an IPv6 literal are silently ignored, as is a non-numeric port.
			var array = hostWithPort.Split(new string[] { ":" }, StringSplitOptions.None);
			if (array.Length != 2)
			{
				return;
			}

			var host = array[0];
			int port;
			if (!int.TryParse(array[1], out port))
			{
				return;
			}

			var oAuthGate = CoreApplication.Instance.OAuthGate;
			var networkParams = oAuthGate.NetworkParameters;
			// The parsed host and port are written into the current credentials object; nothing
			// changes and no reconnect happens if both already match, with the host compared
			// case-sensitively.
			var serverCredentials = networkParams.ScalableServerCredentials;
			if (host.Equals(serverCredentials.HostName) == false || port != serverCredentials.HostPort)
			{
				serverCredentials.HostName = host;
				serverCredentials.HostPort = port;
				ReConnectIfNeeded();
			}

			// Reached only for well-formed host:port input; malformed input returns early and
			// leaves the custom input field shown.
			UpdateScalableServerEnvironment();
		}

		private void UpdateScalableServerEnvironment()
		{
			var oAuthGate = CoreApplication.Instance.OAuthGate;
			var networkParams = oAuthGate.NetworkParameters;

			_scalableServerEnvironmentStandardHostLabel.text = $"{networkParams.HostName}:{networkParams.HostPort}";

			_scalableServerEnvironmentStandardContainer.SetActive(true);
			_scalableServerEnvironmentCustomContainer.SetActive(false);
		}

		/// <summary>
		/// Disconnects, then reconnects, only when the state is Connected; in any other state this
		/// method does nothing.
		/// </summary>
		private void ReConnectIfNeeded()
		{
			var serverManager = CoreApplication.Instance.ScalableServerManager;
			var serverConnection = serverManager.ServerConnection;

			if (serverConnection.ConnectionState == ConnectionState.Connected)
			{
				serverConnection.Disconnect(false);
				serverConnection.Reconnect();
			}
		}

		public void OnSendWhatsNewPussycatRequestClicked()
		{
			var serverConnection = CoreApplication.Instance.ScalableServerManager.ServerConnection;
			serverConnection.SendWhatsNewPussycatRequest();
		}

		/// <summary>
		/// The flag is flipped locally, then passed to the connection, then mirrored onto the
		/// toggle so the button shows the new value.
		/// </summary>
		public void OnApplicationPauseToggled()
		{
			_onApplicationPause = !_onApplicationPause;

			var serverConnection = CoreApplication.Instance.ScalableServerManager.ServerConnection;
			serverConnection.OnApplicationPause(_onApplicationPause);

			UpdateOnApplicationPause();
		}

		public void UpdateOnApplicationPause()
		{
			_onApplicationPauseToggleButton.IsOn = _onApplicationPause;
		}

		public void OnHyperlinkClicked(string linkId)
		{
			// Copies the given link id to the system clipboard; for the connection status label
			// that id is the remote IP.
			GUIUtility.systemCopyBuffer = linkId;
		}
	}
}
