using System;
using System.Collections.Generic;
using System.Linq;
using com.zenmerix.async;
using com.zenmerix.mm;
using TorsaNix.Network.ScalableServer.Chat;

namespace TorsaNix.Network.ScalableServer
{
    /// <summary>
    /// The chat of the lobby (game id 0) and of the games: messages sent and received, and the
    /// history that the server keeps of each.
    /// </summary>
    public class ChatWorkflow : IDisposable
    {
        private ServerConnection _serverConnection;

        public event Action<ChatEntryRaw> ChatReceived;
        public event Action<List<ChatEntryRaw>> ChatHistoryReceived;

        public void Init(ScalableServerManager scalableServerManager)
        {
            _serverConnection = scalableServerManager.ServerConnection;
            _serverConnection.DidReceiveRequest += _ServerConnectionDidReceiveRequest;
        }

        public void Dispose()
        {
            _serverConnection.DidReceiveRequest -= _ServerConnectionDidReceiveRequest;
        }

        //! Sends to the lobby (game id 0) or a game; no recipients means everyone there
        public void SendMessage(string text, long gameId = 0, int code = 0, List<int> recipientIds = null)
        {
            var request = new MulticastChatRequest { GameId = gameId, Text = text ?? "", Code = code };
            if (recipientIds != null)
                request.RecipientIds.Add(recipientIds);
            _serverConnection.SendRequest(new Message { MulticastChatRequest = request });
        }

        //! Asks for the history of the lobby or of a game; ChatHistoryReceived brings it
        public void RefreshHistory(long gameId = 0)
        {
            _serverConnection.SendRequest(new Message { GetChatHistoryRequest = new GetChatHistoryRequest { GameId = gameId } });
        }

        private void _ServerConnectionDidReceiveRequest(Message message, long packetId)
        {
            switch (message.RequestCase)
            {
                case Message.RequestOneofCase.ClientChatRequest:
                    ChatReceived?.Invoke(new ChatEntryRaw(message.ClientChatRequest));
                    break;

                case Message.RequestOneofCase.ClientChatHistoryRequest:
                    var history = message.ClientChatHistoryRequest;
                    ChatHistoryReceived?.Invoke(history.Entry.Select(entry => new ChatEntryRaw(history.GameId, entry)).ToList());
                    break;
            }
        }
    }
}
