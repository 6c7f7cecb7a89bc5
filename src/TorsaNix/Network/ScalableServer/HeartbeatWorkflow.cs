/*
 * Watches an authenticated server connection by sending pings on a repeating interval and checking
 * whether replies arrive in time. Authentication events start the interval timer, and
 * deauthentication disables the heartbeat. Each sent ping starts its own timeout timer, which a
 * reply stops. A reply resets the failure count and sets the state to Stable; a timeout counts a
 * failure and sets Unstable or Failure. Each state change is logged and raised through
 * HeartbeatStateDidChange.
 */
using System;
using System.Timers;
using com.zenmerix.mm;
using TorsaNix.Utils;

namespace TorsaNix.Network.ScalableServer
{
	public class HeartbeatWorkflow : IDisposable
	{
		private const string _kModuleName = "HeartbeatWorkflow";

		public event Action<HeartbeatState> HeartbeatStateDidChange;

		public int FailedPingCount { get; private set; }

		public long RequestRoundTripTime { get; private set; }

		private ServerConnection _serverConnection;
		private AuthenticationWorkflow _authenticationWorkflow;

		private float _pingDelay;
		private const float _pingTimeout = 5; // in seconds.
		public const int kMaxNumberOfFailedPing = 5;

		private System.Timers.Timer _heartbeatRequestTimer;
		private System.Timers.Timer _pingRequestTimer;

		private HeartbeatState _heartbeatState;
		public HeartbeatState HeartbeatState
		{
			get => _heartbeatState;
			private set
			{
				// Setting the same state again returns early, so listeners only see real changes.
				// Entering Disabled stops both timers before the event is raised.
				if (value == _heartbeatState)
					return;

				GalterixLogger.Info(_kModuleName, $"HeartbeatState: {_heartbeatState} -> {value}");
				_heartbeatState = value;

				if (_heartbeatState == HeartbeatState.Disabled)
				{
					StopHeartbeatTimer();
					StopPingTimer();
				}

				HeartbeatStateDidChange?.Invoke(_heartbeatState);
			}
		}

		/// <summary>
		/// Holds the id returned by the last SendPingRequest. It is compared with the reply's id
		/// and cleared to 0 once a reply arrives.
		/// </summary>
		private long _pingId;

		public HeartbeatWorkflow(ServerConnection serverConnection, AuthenticationWorkflow authenticationWorkflow)
		{
			_serverConnection = serverConnection;
			_authenticationWorkflow = authenticationWorkflow;

			// Read once here, so the ping interval stays fixed for the life of this instance.
			_pingDelay = _serverConnection.NetworkParameters.PingDelay;

			_serverConnection.PingRequestReceived += ServerConnectionDidReceivePingRequest;
			_authenticationWorkflow.Authenticated += AuthenticationWorkflowDidAuthenticate;
			_authenticationWorkflow.DeAuthenticated += AuthenticationWorkflowDidDeAuthenticate;
		}

		public void Dispose()
		{
			_serverConnection.PingRequestReceived -= ServerConnectionDidReceivePingRequest;
			_authenticationWorkflow.Authenticated -= AuthenticationWorkflowDidAuthenticate;
			_authenticationWorkflow.DeAuthenticated -= AuthenticationWorkflowDidDeAuthenticate;

			// Going to Disabled through the setter also stops and disposes both timers.
			HeartbeatState = HeartbeatState.Disabled;
		}

		private void ServerConnectionDidReceivePingRequest(PingRequest pingRequest, long packetId)
		{
			// Example: a ping stamped 1000 and answered when Timestamp reads 1003 gives 3.
			RequestRoundTripTime = ScalableServerHelper.Timestamp - pingRequest.Timestamp;
			GalterixLogger.Debug(_kModuleName, $"Request round trip time: {RequestRoundTripTime}s");
			// A mismatched id only produces a warning; the reply is still treated as a success
			// below.
			GalterixTester.Test(_pingId == packetId, GalterixLogger.Severity.Warning, _kModuleName, $"Received ping:{packetId} but {_pingId} was expected");
			_pingId = 0;

			StopPingTimer();
			FailedPingCount = 0;
			HeartbeatState = HeartbeatState.Stable;
		}

		private void AuthenticationWorkflowDidAuthenticate()
		{
			HeartbeatState = HeartbeatState.Stable;
			StartHeartbeatTimer();
		}

		private void AuthenticationWorkflowDidDeAuthenticate()
		{
			HeartbeatState = HeartbeatState.Disabled;
		}

		private void StartHeartbeatTimer()
		{
			FailedPingCount = 0;
			// The timer is created only when the check for a null timer passes, so an existing
			// timer is kept. System.Timers.Timer repeats by default, so with a PingDelay of 2 a
			// ping is sent every 2000 ms until StopHeartbeatTimer runs.
			if (GalterixTester.Test(_heartbeatRequestTimer == null, GalterixLogger.Severity.Error, _kModuleName, "Try to StartHeartbeatTimer twice", (int) GalterixLogger.Channel.Core))
			{
				_heartbeatRequestTimer = new System.Timers.Timer(_pingDelay * 1000); // ms
				_heartbeatRequestTimer.Elapsed += SendPingRequestTimerElapsed;
				_heartbeatRequestTimer.Enabled = true;
			}
		}

		private void StopHeartbeatTimer()
		{
			FailedPingCount = 0;
			if (_heartbeatRequestTimer != null)
			{
				_heartbeatRequestTimer.Stop();
				_heartbeatRequestTimer.Dispose();
				_heartbeatRequestTimer = null;
				// The round trip time is cleared only when there was a timer to stop.
				RequestRoundTripTime = 0;
			}
		}

		private void SendPingRequestTimerElapsed(object sender, ElapsedEventArgs e)
		{
			// Pings are sent only while authenticated. The returned id is stored so the reply can
			// be matched.
			if (GalterixTester.Test(_authenticationWorkflow.AuthenticationState == AuthenticationState.Authenticated, GalterixLogger.Severity.Warning, _kModuleName, "Try to send PingRequest without being authenticated", (int) GalterixLogger.Channel.ScalableServer))
			{
				_pingId = _serverConnection.SendPingRequest();
				StartPingTimer();
			}
		}

		private void StartPingTimer()
		{
			// There is one timeout timer per outstanding ping; it fires after 5000 ms unless a
			// reply stops it first.
			if (GalterixTester.Test(_pingRequestTimer == null, GalterixLogger.Severity.Error, _kModuleName, "Try to StartPingTimer twice", 2))
			{
				_pingRequestTimer = new System.Timers.Timer(_pingTimeout * 1000); // ms
				_pingRequestTimer.Elapsed += ReceivePingRequestTimerElapsed;
				_pingRequestTimer.Enabled = true;
			}
		}

		private void StopPingTimer()
		{
			if (_pingRequestTimer != null)
			{
				_pingRequestTimer.Stop();
				_pingRequestTimer.Dispose();
				_pingRequestTimer = null;
			}
		}

		private void ReceivePingRequestTimerElapsed(object sender, ElapsedEventArgs e)
		{
			// The timeout handling is queued onto the application's event manager instead of
			// running directly in the timer's Elapsed callback.
			Foundation.CoreApplication.Instance.EventManager.QueueEvent(() =>
			{
				GalterixLogger.Warning(_kModuleName, "Ping timeout");

				StopPingTimer();
				FailedPingCount++;
				// With kMaxNumberOfFailedPing at 5 and a 5 s timeout, five missed replies in a
				// row, about 25 s plus the ping delays, move the state to Failure; any reply
				// resets the count to 0.
				HeartbeatState = FailedPingCount >= kMaxNumberOfFailedPing ? HeartbeatState.Failure : HeartbeatState.Unstable;
			});
		}
	}
}
