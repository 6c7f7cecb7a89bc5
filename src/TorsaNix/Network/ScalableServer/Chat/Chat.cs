using System;
using System.Collections.Generic;
using TorsaNix.Foundation;
using Player = com.zenmerix.Player;

namespace TorsaNix.Network.ScalableServer.Chat
{
    /// <summary>
    /// The chat of a game, or of the lobby when it has no GameId: its entries, received through the
    /// chat workflow and passed through the reception interpreters, and the messages sent, passed
    /// through the sending interpreters. Each change is posted with the chat as subject.
    /// </summary>
    public class Chat : IDisposable
    {
        #region Private Fields
        private readonly ChatWorkflow _chatWorkflow;
        private readonly List<ChatEntry> _entries = new List<ChatEntry>();
        private readonly List<IReceptionInterpreter> _receptionInterpreters = new List<IReceptionInterpreter>();
        private readonly List<ISendingInterpreter> _sendingInterpreters = new List<ISendingInterpreter>();
        private readonly List<IMessageTypingInterpreter> _typingInterpreters = new List<IMessageTypingInterpreter>();
        #endregion

        #region Public Properties
        public long? GameId { get; private set; }
        public List<Player> Buddies { get; set; }
        public List<ChatEntry> Entries => _entries;
        public int EntriesCount => _entries.Count;
        #endregion

        public Chat(ChatWorkflow chatWorkflow, long? gameId)
        {
            _chatWorkflow = chatWorkflow;
            GameId = gameId;
            _chatWorkflow.ChatReceived += _ChatReceived;
            _chatWorkflow.ChatHistoryReceived += _ChatHistoryReceived;
        }

        public void Dispose()
        {
            _chatWorkflow.ChatReceived -= _ChatReceived;
            _chatWorkflow.ChatHistoryReceived -= _ChatHistoryReceived;
        }

        #region Public Methods
        public ChatEntry EntryAtIndex(int index)
        {
            return _entries[index];
        }

        public void Clear()
        {
            _entries.Clear();
        }

        //! The history comes back through ChatHistoryReceivedNotification
        public void RefreshHistory()
        {
            _chatWorkflow.RefreshHistory(GameId ?? 0);
        }

        /// <summary>
        /// The sending interpreters may rewrite the message and add recipients; with none added,
        /// everyone in the game or the lobby receives it.
        /// </summary>
        public void SendMessage(string message, int broadcastCode, int codeSystem)
        {
            List<int> recipientIds = new List<int>();
            foreach (ISendingInterpreter interpreter in _sendingInterpreters)
            {
                message = interpreter.Interpret(message, codeSystem, broadcastCode, recipientIds);
            }

            _chatWorkflow.SendMessage(message, GameId ?? 0, codeSystem, recipientIds.Count > 0 ? recipientIds : null);
        }

        //! The message being typed, as the typing interpreters rewrite it
        public string InterpretMessage(string message)
        {
            foreach (IMessageTypingInterpreter interpreter in _typingInterpreters)
            {
                message = interpreter.InterpretTyping(message);
            }
            return message;
        }
        #endregion

        #region Interpreters
        public void RegisterReceptionInterpreter(IReceptionInterpreter interpreter) { _Register(_receptionInterpreters, interpreter); }
        public void UnregisterReceptionInterpreter(IReceptionInterpreter interpreter) { _receptionInterpreters.Remove(interpreter); }
        public void RegisterSendingInterpreter(ISendingInterpreter interpreter) { _Register(_sendingInterpreters, interpreter); }
        public void UnregisterSendingInterpreter(ISendingInterpreter interpreter) { _sendingInterpreters.Remove(interpreter); }
        public void RegisterTypingInterpreter(IMessageTypingInterpreter interpreter) { _Register(_typingInterpreters, interpreter); }
        public void UnregisterTypingInterpreter(IMessageTypingInterpreter interpreter) { _typingInterpreters.Remove(interpreter); }

        private static void _Register<T>(List<T> interpreters, T interpreter)
        {
            if (!interpreters.Contains(interpreter))
            {
                interpreters.Add(interpreter);
            }
        }
        #endregion

        #region ChatWorkflow Events
        private bool _IsOwnEntry(ChatEntryRaw raw)
        {
            return raw.GameId == (GameId ?? 0);
        }

        private ChatEntry _Interpret(ChatEntryRaw raw)
        {
            ChatEntry entry = new ChatEntry(raw);
            foreach (IReceptionInterpreter interpreter in _receptionInterpreters)
            {
                interpreter.Interpret(entry);
            }
            return entry;
        }

        private void _ChatReceived(ChatEntryRaw raw)
        {
            if (!_IsOwnEntry(raw))
                return;

            ChatEntry entry = _Interpret(raw);
            _entries.Add(entry);
            CoreApplication.Instance.NotificationCenter.PostNotification(new ChatEntryReceivedNotification(this, entry));
        }

        //! The history of another game is left out; an empty one names no game and is taken as this chat's
        private void _ChatHistoryReceived(List<ChatEntryRaw> history)
        {
            if (history.Count > 0 && !_IsOwnEntry(history[0]))
                return;

            _entries.Clear();
            foreach (ChatEntryRaw raw in history)
            {
                _entries.Add(_Interpret(raw));
            }
            CoreApplication.Instance.NotificationCenter.PostNotification(new ChatHistoryReceivedNotification(this));
        }
        #endregion
    }
}
