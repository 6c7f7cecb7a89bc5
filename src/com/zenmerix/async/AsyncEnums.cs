using Google.Protobuf.Reflection;

namespace com.zenmerix.@async
{
	/// <summary>
	/// Error codes returned by the asynchronous game server
	/// </summary>
	public enum ErrorCode
	{
		/// <summary>
		/// Protobuf sends the number in binary and uses the OriginalName text in JSON, so neither
		/// may change without breaking the other side.
		/// </summary>
		[OriginalName("NO_ERROR")] NoError = 0,
		[OriginalName("NOT_YOUR_TURN")] NotYourTurn = 1,
		[OriginalName("UNKNOWN_PLAYER")] UnknownPlayer = 2,
		[OriginalName("UNKNOWN_GAME")] UnknownGame = 3,
		[OriginalName("MAINTENANCE_MODE")] MaintenanceMode = 4,
		[OriginalName("TOO_MANY_OFFERS")] TooManyOffers = 5,
		[OriginalName("UNKNOWN_DEVICE_TOKEN")] UnknownDeviceToken = 6,
		[OriginalName("YOU_FORFEITED")] YouForfeited = 7,
		[OriginalName("YOU_RAN_OUT_OF_TIME")] YouRanOutOfTime = 8,
		[OriginalName("YOU_LEFT")] YouLeft = 9,
		[OriginalName("PLAYER_ALREADY_IN_LOBBY")] PlayerAlreadyInLobby = 10,
		[OriginalName("NOT_YOUR_INVITATION")] NotYourInvitation = 11,
		/// <summary>
		/// No member uses 12; a 12 from the server still casts to this enum but matches no name.
		/// </summary>
		[OriginalName("INVITATION_DENIED")] InvitationDenied = 13,
		[OriginalName("BAD_REQUEST")] BadRequest = 14,
		[OriginalName("WRONG_STATE")] WrongState = 15,
		[OriginalName("DUPLICATE_SESSION")] DuplicateSession = 16,
		[OriginalName("PLAYER_NOT_IN_LOBBY")] PlayerNotInLobby = 17,
		[OriginalName("INDEX_CONFLICT")] IndexConflict = 18,
	}

	/// <summary>
	/// Status of a game on the asynchronous game server
	/// </summary>
	public enum GameStatus
	{
		/// <summary>
		/// Sequential codes, not bit flags; a different type from the flags enum GameStatus in
		/// TorsaNix.Network.RestApi, despite the same name.
		/// </summary>
		[OriginalName("RESERVED")] Reserved = 0,
		[OriginalName("IN_PROGRESS")] InProgress = 1,
		[OriginalName("OVER")] Over = 2,
		[OriginalName("NOT_STARTED")] NotStarted = 3,
		[OriginalName("ABORTED")] Aborted = 4,
		[OriginalName("OUTCOME")] Outcome = 5,
		[OriginalName("PLAYER_TIMEOUT")] PlayerTimeout = 6,
		[OriginalName("ABORTING")] Aborting = 7,
		[OriginalName("WAITING_INVITATION")] WaitingInvitation = 8,
		[OriginalName("FIRST_USER_DATA_ROUND")] FirstUserDataRound = 9,
		[OriginalName("SIMULTANEOUS")] Simultaneous = 10,
		[OriginalName("INTERRUPTIBLE")] Interruptible = 11,
	}
}
