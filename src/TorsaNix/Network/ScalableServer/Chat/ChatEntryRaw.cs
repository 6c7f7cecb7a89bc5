using System;
using com.zenmerix.async;

namespace TorsaNix.Network.ScalableServer.Chat
{
    /// <summary>
    /// A chat message as the server sent it, live or from the history: the game it belongs to
    /// (0 for the lobby), its sender, its text and its system code (0 for a typed message).
    /// </summary>
    public class ChatEntryRaw
    {
        public long GameId { get; private set; }
        //! The sender's WWWId
        public int GlobalPlayerID { get; private set; }
        public string PlayerName { get; private set; }
        //! Replaced by the localized text when the code is an administrative one
        public string Text { get; set; }
        public int CodeSystem { get; private set; }
        public DateTime DateTime { get; private set; }

        public ChatEntryRaw(ClientChatRequest request)
        {
            GameId = request.GameId;
            GlobalPlayerID = request.Sender?.WWWId ?? 0;
            PlayerName = request.Sender?.Name;
            Text = request.Text;
            CodeSystem = request.Code;
            DateTime = DateTime.Now;
        }

        //! The history's timestamps are milliseconds since 1970 (UTC)
        public ChatEntryRaw(long gameId, ChatHistoryEntry entry)
        {
            GameId = gameId;
            GlobalPlayerID = entry.PlayerId;
            PlayerName = entry.From;
            Text = entry.Text;
            CodeSystem = entry.Code;
            DateTime = DateTimeOffset.FromUnixTimeMilliseconds(entry.Timestamp).LocalDateTime;
        }
    }
}
