using UnityEngine;

namespace TorsaNix.Network.ScalableServer.Chat
{
    /// <summary>
    /// A received chat message as the chat shows it: the raw message, and its text, time and sender
    /// name as the reception interpreters made them, with the cell prefab that displays it. Until an
    /// interpreter changes them, they are the raw values.
    /// </summary>
    public class ChatEntry
    {
        public ChatEntryRaw Raw { get; private set; }

        public string TextInterpreted { get; set; }
        public string DateTimeInterpreted { get; set; }
        public string PlayerNameInterpreted { get; set; }
        public GameObject TableViewCellPrefab { get; set; }

        public ChatEntry(ChatEntryRaw raw)
        {
            Raw = raw;
            TextInterpreted = raw.Text;
            DateTimeInterpreted = raw.DateTime.ToString("t");
            PlayerNameInterpreted = raw.PlayerName;
        }
    }
}
