using TorsaNix.Foundation;

namespace TorsaNix.Network.ScalableServer.Chat
{
    /// <summary>
    /// Posted by a chat, its subject, once a received entry was added to its entries.
    /// </summary>
    public class ChatEntryReceivedNotification : Notification
    {
        public const string Identifier = "ChatEntryReceivedNotification";

        public ChatEntryReceivedNotification(Chat chat, ChatEntry entry) : base(Identifier, chat)
        {
            Entry = entry;
        }

        public ChatEntry Entry { get; }
    }
}
