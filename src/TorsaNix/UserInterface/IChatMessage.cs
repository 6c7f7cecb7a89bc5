namespace TorsaNix.UserInterface
{
	/// <summary>
	/// Interface for a chat message ui element
	/// </summary>
	public interface IChatMessage
	{
		/// <summary>
		/// Sets the text and sender info of this chat message
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="senderName">Name of the sender.</param>
		void SetText (string message, string time, string senderName);

		/// <summary>
		/// Determines the height of the UI element.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="width">The width.</param>
		/// <returns></returns>
		float ComputePreferredHeight (string text, float width);
	}
}
