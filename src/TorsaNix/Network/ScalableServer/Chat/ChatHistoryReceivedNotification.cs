using TorsaNix.Foundation;

namespace TorsaNix.Network.ScalableServer.Chat
{
    /// <summary>
    /// Posted by a chat, its subject, once its entries were replaced by the history.
    /// </summary>
    public class ChatHistoryReceivedNotification : Notification
    {
        public const string Identifier = "ChatHistoryReceivedNotification";

        public ChatHistoryReceivedNotification(Chat chat) : base(Identifier, chat)
        {
        }
    }
}
