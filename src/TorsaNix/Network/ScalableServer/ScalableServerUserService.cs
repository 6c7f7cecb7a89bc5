namespace TorsaNix.Network.ScalableServer
{
	public interface IPresenceSubscriber
	{
		void UpdatePresence(int playerWWWId, PresenceStatus newStatus);
	}

	/// <summary>
	///	Types of presence status
	/// </summary>
	public enum PresenceStatus
	{
		/// <summary>
		/// Unknown is 0, so a default status reads as Unknown rather than Absent.
		/// </summary>
		Unknown = 0,
		Absent,
		Away,
		Present,
		// The lobby's names for them: a player in the lobby is present, one online elsewhere away
		Lobby = Present,
		Online = Away
	}
}
