namespace TorsaNix.Network.ScalableServer
{
	/// <summary>
	/// Different authentication state of the service with the scalable server
	/// </summary>
	public enum AuthenticationState
	{
		NotAuthenticated,
		Authenticating,
		Authenticated,
		//! The other name callers give the not-authenticated state: nothing under way
		Idle = NotAuthenticated
	}

	/// <summary>
	/// Different connection state of the game with the scalable server
	/// </summary>
	public enum ConnectionState
	{
		/// <summary>
		/// FailedToConnect is -1 so that NotConnected stays 0, the default of an unset field;
		/// Connecting is 1 and Connected is 2.
		/// </summary>
		FailedToConnect = -1,
		NotConnected = 0,
		Connecting,
		Connected
	}

	/// <summary>
	/// State of the heartbeat sent to the server.
	/// </summary>
	public enum HeartbeatState
	{
		/// <summary>
		/// Critical error detected
		/// </summary>
		Failure = -1,
		/// <summary>
		/// No heartbeat sent
		/// </summary>
		Disabled,
		/// <summary>
		/// Heartbeats loss are detected
		/// </summary>
		Unstable,
		/// <summary>
		/// All heartbeat are received in time
		/// </summary>
		Stable
	}

	/// <summary>
	/// Different lobby state of the user with the scalable server
	/// </summary>
	public enum LobbyState
	{
		/// <summary>
		/// ExitingLobby sorts before InLobby, so the numbers do not follow the join order; compare
		/// states by name, not with &lt; or &gt;.
		/// </summary>
		NotInLobby,
		EnteringLobby,
		ExitingLobby,
		InLobby
	}
}
