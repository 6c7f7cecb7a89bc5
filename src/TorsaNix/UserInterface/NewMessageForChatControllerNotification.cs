/*
 * Notification that asks the chat controller to send a text message with an optional broadcast
 * code, which defaults to 0.
 */
using TorsaNix.Foundation;

namespace TorsaNix.UserInterface
{
	#region NewMessageForChatControllerNotification
	public class NewMessageForChatControllerNotification : Notification
	{
		// Identifier
		public new const string Identifier = "NewMessageForChatControllerNotification";
		
		// Contructor
		public NewMessageForChatControllerNotification(string message, int broadcastCode = 0) : base(Identifier)
		{
			// Identifier hides the base member and is passed to the base constructor, so observers
			// registered for that identifier receive this notification.
			this.Message = message;
			this.BroadCastCode = broadcastCode;
		}
		
		// Properties
		public string Message { get; }
		public int    BroadCastCode { get; }
	}
	#endregion
}
