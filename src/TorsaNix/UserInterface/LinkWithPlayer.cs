namespace TorsaNix.UserInterface
{
	/// <summary>
	/// Link to the player of the current name
	/// </summary>
	public enum LinkWithPlayer
	{
		/// <summary>
		/// NotApplicable is 0, so an unset link reads as not applicable rather than None.
		/// </summary>
		NotApplicable = 0,
		None,
		Buddy,
		Ignored
	}
}
