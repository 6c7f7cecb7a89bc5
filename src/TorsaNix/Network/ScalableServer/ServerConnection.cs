/*
 * Opens one TLS connection at a time to the scalable server and frames protobuf Messages over it.
 * A connection id is bumped on every connect and every close, so threads and callbacks from an
 * older connection see that they are stale and do nothing. Connect starts a background thread that
 * connects and checks the certificate, then starts a reader thread and a writer thread.
 * SendRequest feeds the writer through a queue guarded by _lock and woken with Monitor.PulseAll.
 * Received messages go to the main thread, where _Dispatch settles the oldest matching pending
 * reply and then raises the events; any read or write failure closes the connection and fails
 * every pending reply with WrongState.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using com.zenmerix.async;
using com.zenmerix.mm;
using Google.Protobuf;
using TorsaNix.Foundation;
using TorsaNix.Utils;

namespace TorsaNix.Network.ScalableServer
{
    /// <summary>
    /// The TLS connection to the scalable server (the host of the current environment in
    /// NetworkParameters, its certificate's public key pinned). Each message travels as a
    /// four-byte big-endian length followed by a protobuf Message. Sending is queued to a writer
    /// thread and receiving runs on a reader thread; every event is raised on the main thread
    /// through the core EventManager.
    /// </summary>
    public class ServerConnection : IDisposable
    {
        private const string _kModuleName = "ServerConnection";

        //! The connection states as the game compares them
        public static class ConnectionStateEnum
        {
            /// <summary>
            /// The game's InRoom state is the same value as Connected.
            /// </summary>
            public const ConnectionState InRoom = ConnectionState.Connected;
        }

        /// <summary>
        /// Guards the connection id, state, stream, send queue and ping table, and is also the
        /// monitor the writer thread waits on.
        /// </summary>
        private readonly object _lock = new object();
        private TcpClient _tcpClient;
        private Stream _stream;
        private Thread _readerThread;
        private Thread _writerThread;
        /// <summary>
        /// Messages paired with their packet id, in sending order; cleared when a connection opens
        /// and when it closes.
        /// </summary>
        private readonly Queue<KeyValuePair<Message, long>> _sendQueue = new Queue<KeyValuePair<Message, long>>();
        /// <summary>
        /// Maps the timestamp of each ping sent to its packet id, so a received ping carrying that
        /// timestamp is reported with the sent ping's packet id.
        /// </summary>
        private readonly Dictionary<long, long> _pingPacketIdByTimestamp = new Dictionary<long, long>();
        /// <summary>
        /// One counter for both sent and received packets, so ids increase across both directions.
        /// </summary>
        private long _lastPacketId;
        /// <summary>
        /// Incremented on every Connect and every successful _Close; each thread keeps the value it
        /// started with and compares it against this.
        /// </summary>
        private int _connectionId;
        private Timer _delayedDisconnectionTimer;
        //! Requests waiting for their answer, oldest first; used on the main thread only
        private readonly List<PendingReply> _pendingReplies = new List<PendingReply>();

        /// <summary>
        /// GameId routes only ErrorRequest messages; every other message is routed by IsReply.
        /// </summary>
        private class PendingReply
        {
            public long GameId;
            public Func<Message, bool> IsReply;
            public Action<Message> OnReply;
            public Action<ErrorCode> OnError;
        }

        #region Events

        public event Action ConnectedToServer;
        public event Action FailedToConnectToServer;
        public event Action DisconnectedFromServer;

        //! A message was queued for sending, its writing began, it was written
        public event Action<Message, long> WillSendRequest;
        public event Action<Message, long> StartSendingRequest;
        public event Action<Message, long> DidSendRequest;
        //! Every message received, with its packet id
        public event Action<Message, long> DidReceiveRequest;
        public event Action<Exception> DidDetectError;

        public event Action<PingRequest, long> PingRequestReceived;
        public event Action<ErrorRequest, long> ErrorRequestReceived;
        public event Action<ClientDataRequest, long> ClientDataRequestReceived;
        public event Action<LobbyGameCreatedRequest, long> LobbyGameCreatedRequestReceived;

        #endregion

        #region Properties

        public NetworkParameters NetworkParameters { get; private set; }
        public ConnectionState ConnectionState { get; private set; } = ConnectionState.NotConnected;
        public string RemoteIP { get; private set; }
        //! Set when going to background closed the connection, until it is reconnected
        public bool DisconnectedOnPause { get; private set; }

        #endregion

        public ServerConnection(NetworkParameters networkParameters)
        {
            NetworkParameters = networkParameters;
        }

        #region Connection

        //! Connects to the host of the current environment; ConnectedToServer or FailedToConnectToServer tell the outcome
        public void Connect()
        {
            int connectionId;
            // Only a connection that is neither connecting nor connected is started; the new id
            // makes any thread still running for an older connection stale.
            lock (_lock)
            {
                if (ConnectionState == ConnectionState.Connecting || ConnectionState == ConnectionState.Connected)
                    return;
                ConnectionState = ConnectionState.Connecting;
                connectionId = ++_connectionId;
            }

            var credentials = NetworkParameters.ScalableServerCredentials;
            // A missing host goes through the same failure path as a failed connection, so
            // FailedToConnectToServer is still raised.
            if (credentials == null || string.IsNullOrEmpty(credentials.HostName))
            {
                GalterixLogger.Error(_kModuleName, $"No scalable server host set for {NetworkParameters.ScalableServerEnvironment}");
                _OnConnectionFailed(connectionId, null);
                return;
            }

            GalterixLogger.Info(_kModuleName, $"Connecting to {credentials.HostName}:{credentials.HostPort}");
            // The blocking connect and TLS handshake run off the calling thread.
            new Thread(() => _ConnectThread(connectionId, credentials)) { IsBackground = true, Name = "ScalableServer.Connect" }.Start();
        }

        //! Closes the connection now, or after DelayedDisconnectionTime unless PreventFromDelayedDisconnection comes first
        public void Disconnect(bool delayed)
        {
            if (delayed)
            {
                lock (_lock)
                {
                    // A new delay replaces any earlier one, so only the timer from the last call
                    // can fire.
                    _delayedDisconnectionTimer?.Dispose();
                    // Example: a DelayedDisconnectionTime of 2.5 gives a one-shot 2500 ms timer,
                    // whose callback goes through the main-thread queue before closing.
                    _delayedDisconnectionTimer = new Timer(_ => _CoreEvent(() => Disconnect(false)), null,
                        (int)(NetworkParameters.DelayedDisconnectionTime * 1000), Timeout.Infinite);
                }
                return;
            }

            // Cancels any pending delayed close so it cannot fire later.
            PreventFromDelayedDisconnection();
            // Events are raised only if a connection was actually open; closing when nothing is
            // open is silent.
            if (_Close(_connectionId))
                _CoreEvent(() =>
                {
                    // Pending replies fail with WrongState before listeners learn of the
                    // disconnection.
                    _FailPendingReplies();
                    DisconnectedFromServer?.Invoke();
                });
        }

        public void Reconnect()
        {
            // Cleared because the connection is being restored now rather than on resume.
            DisconnectedOnPause = false;
            Disconnect(false);
            // Connect returns early while a connection is still Connecting, and Disconnect only
            // closes a Connected one, so during an attempt Reconnect leaves that attempt running.
            Connect();
        }

        public void PreventFromDelayedDisconnection()
        {
            lock (_lock)
            {
                _delayedDisconnectionTimer?.Dispose();
                _delayedDisconnectionTimer = null;
            }
        }

        /// <summary>
        /// Going to background closes the connection after the delay; coming back cancels that,
        /// or reconnects when it did close.
        /// </summary>
        public void OnApplicationPause(bool isPaused)
        {
            if (isPaused)
            {
                // Only an open connection is scheduled to close, and only then is
                // DisconnectedOnPause set.
                if (ConnectionState == ConnectionState.Connected)
                {
                    DisconnectedOnPause = true;
                    Disconnect(true);
                }
            }
            else
            {
                PreventFromDelayedDisconnection();
                // Reconnects only when the delayed close happened during the pause; otherwise the
                // cancelled timer leaves the connection as it was.
                if (DisconnectedOnPause && ConnectionState != ConnectionState.Connected)
                    Reconnect();
                DisconnectedOnPause = false;
            }
        }

        public void Dispose()
        {
            // Closes without raising DisconnectedFromServer or failing pending replies.
            PreventFromDelayedDisconnection();
            _Close(_connectionId);
        }

        #endregion

        #region Sending

        /// <summary>
        /// Queues the message; its request number is set from the request it holds. Returns its
        /// packet id, or 0 when there is no connection to send it on.
        /// </summary>
        public long SendRequest(Message message)
        {
            // The request number is the numeric value of the oneof case, set here so callers never
            // fill it in.
            message.RequestNumber = (int)message.RequestCase;
            long packetId;
            lock (_lock)
            {
                // Checked under the lock, so nothing is queued onto a connection that is being
                // closed. A dropped message gets packet id 0, which no real packet has, because
                // ids start at 1.
                if (ConnectionState != ConnectionState.Connected)
                {
                    GalterixLogger.Warning(_kModuleName, $"Not connected: {message.RequestCase} dropped");
                    return 0;
                }
                packetId = ++_lastPacketId;
                if (message.RequestCase == Message.RequestOneofCase.PingRequest)
                    _pingPacketIdByTimestamp[message.PingRequest.Timestamp] = packetId;
                _sendQueue.Enqueue(new KeyValuePair<Message, long>(message, packetId));
                // Wakes the writer thread blocked in Monitor.Wait.
                Monitor.PulseAll(_lock);
            }
            // Raised on the calling thread and outside the lock, unlike StartSendingRequest and
            // DidSendRequest, which come through the main-thread queue.
            WillSendRequest?.Invoke(message, packetId);
            return packetId;
        }

        /// <summary>
        /// Sends a request that the server answers: the first message received for which isReply
        /// holds goes to onReply, or the first ErrorRequest of the same game id (0 outside a game)
        /// to onError. Without a connection, or when it closes first, onError gets WrongState.
        /// </summary>
        public long SendRequest(Message message, long gameId, Func<Message, bool> isReply, Action<Message> onReply, Action<ErrorCode> onError)
        {
            long packetId = SendRequest(message);
            // When nothing was sent, onError runs synchronously, before this method returns.
            if (packetId == 0)
                onError(ErrorCode.WrongState);
            else
                _pendingReplies.Add(new PendingReply { GameId = gameId, IsReply = isReply, OnReply = onReply, OnError = onError });
            return packetId;
        }

        public long SendPingRequest()
        {
            // The timestamp is what lets a received ping be matched to this packet id.
            return SendRequest(new Message { PingRequest = new PingRequest { Timestamp = ScalableServerHelper.Timestamp } });
        }

        public long SendGetClocksRequest(long gameId)
        {
            return SendRequest(new Message { GetClocksRequest = new GetClocksRequest { GameId = gameId } });
        }

        public long SendLeaveSyncGameRequest(long gameId)
        {
            return SendRequest(new Message { LeaveSyncGameRequest = new LeaveSyncGameRequest { GameId = gameId } });
        }

        public long SendResumeSyncGameRequest(long gameId)
        {
            return SendRequest(new Message { ResumeSyncGameRequest = new ResumeSyncGameRequest { GameId = gameId } });
        }

        public long SendWhatsNewPussycatRequest(long gameId = 0, bool summaryDataOnly = false)
        {
            return SendRequest(new Message { WhatsNewPussycatRequest = new WhatsNewPussycatRequest { GameId = gameId, SummaryDataOnly = summaryDataOnly } });
        }

        #endregion

        #region Threads

        private void _ConnectThread(int connectionId, ScalableServerCredentials credentials)
        {
            TcpClient tcpClient = null;
            try
            {
                tcpClient = new TcpClient();
                // Example: a ConnectionTimeout of 5 waits 5000 ms for the TCP connect before
                // failing with a TimeoutException.
                if (!tcpClient.ConnectAsync(credentials.HostName, credentials.HostPort).Wait((int)(NetworkParameters.ConnectionTimeout * 1000)))
                    throw new TimeoutException($"Connection to {credentials.HostName}:{credentials.HostPort} timed out");

                var sslStream = new SslStream(tcpClient.GetStream(), false,
                    (sender, certificate, chain, errors) => _IsPinned(certificate, credentials.PinPublicKeys));
                sslStream.AuthenticateAsClient(credentials.HostName);

                lock (_lock)
                {
                    // A connection whose id is no longer current is closed without raising any
                    // event.
                    if (connectionId != _connectionId)
                    {
                        tcpClient.Close();
                        return;
                    }
                    _tcpClient = tcpClient;
                    _stream = sslStream;
                    // Anything queued or recorded for an earlier connection is discarded.
                    _sendQueue.Clear();
                    _pingPacketIdByTimestamp.Clear();
                    RemoteIP = tcpClient.Client.RemoteEndPoint?.ToString();
                    ConnectionState = ConnectionState.Connected;
                    // Each thread gets this connection's id and stream, so after a reconnect older
                    // threads never touch the new stream.
                    _readerThread = new Thread(() => _ReadLoop(connectionId, sslStream)) { IsBackground = true, Name = "ScalableServer.Read" };
                    _writerThread = new Thread(() => _WriteLoop(connectionId, sslStream)) { IsBackground = true, Name = "ScalableServer.Write" };
                    _readerThread.Start();
                    _writerThread.Start();
                }

                GalterixLogger.Info(_kModuleName, "Connected to " + RemoteIP);
                // Queued after the threads start, so a received message can be dispatched before
                // ConnectedToServer.
                _CoreEvent(() => ConnectedToServer?.Invoke());
            }
            catch (Exception exception)
            {
                // Also closes a socket that connected but then failed the handshake.
                tcpClient?.Close();
                _OnConnectionFailed(connectionId, exception);
            }
        }

        private void _ReadLoop(int connectionId, Stream stream)
        {
            try
            {
                var header = new byte[4];
                while (true)
                {
                    // A frame is a 4-byte header and then the payload; _ReadExactly keeps reading
                    // until each part is complete, across partial reads.
                    _ReadExactly(stream, header);
                    int? size = ScalableServerHelper.ReadPayloadSize(header);
                    // A null size skips only the header, and the next four bytes are read as a new
                    // header.
                    if (size == null)
                        continue;
                    if (size < 0)
                        throw new InvalidDataException($"Invalid payload size {size}");

                    var payload = new byte[size.Value];
                    _ReadExactly(stream, payload);
                    Message message = Message.Parser.ParseFrom(payload);

                    long packetId;
                    lock (_lock)
                    {
                        // A received ping whose timestamp matches one that was sent reuses that
                        // packet id and removes the entry; any other message takes a new id from
                        // the shared counter.
                        if (message.RequestCase == Message.RequestOneofCase.PingRequest
                            && _pingPacketIdByTimestamp.TryGetValue(message.PingRequest.Timestamp, out packetId))
                            _pingPacketIdByTimestamp.Remove(message.PingRequest.Timestamp);
                        else
                            packetId = ++_lastPacketId;
                    }
                    // Parsing happens on the reader thread; the handling waits for the main
                    // thread.
                    _CoreEvent(() => _Dispatch(message, packetId));
                }
            }
            catch (Exception exception)
            {
                // Any exception, including the server closing the stream, ends the loop and closes
                // the connection if it is still the current one.
                _OnConnectionLost(connectionId, exception);
            }
        }

        private void _WriteLoop(int connectionId, Stream stream)
        {
            try
            {
                while (true)
                {
                    KeyValuePair<Message, long> item;
                    lock (_lock)
                    {
                        // Waits until there is something to send or this is no longer the current
                        // open connection; _Close pulses the monitor so the wait ends.
                        while (_sendQueue.Count == 0 && connectionId == _connectionId && ConnectionState == ConnectionState.Connected)
                            Monitor.Wait(_lock);
                        // Exits quietly; the close that changed the state handles any events.
                        if (connectionId != _connectionId || ConnectionState != ConnectionState.Connected)
                            return;
                        item = _sendQueue.Dequeue();
                    }

                    _CoreEvent(() => StartSendingRequest?.Invoke(item.Key, item.Value));
                    // Serialized outside the lock, so writing does not block SendRequest.
                    byte[] payload = item.Key.ToByteArray();
                    byte[] frame = new byte[4 + payload.Length];
                    // Example: a 300-byte payload gives the header bytes 00 00 01 2C, most
                    // significant byte first.
                    frame[0] = (byte)(payload.Length >> 24);
                    frame[1] = (byte)(payload.Length >> 16);
                    frame[2] = (byte)(payload.Length >> 8);
                    frame[3] = (byte)payload.Length;
                    Buffer.BlockCopy(payload, 0, frame, 4, payload.Length);
                    // The header and the payload go out together as one write of the whole frame.
                    stream.Write(frame, 0, frame.Length);
                    stream.Flush();
                    _CoreEvent(() => DidSendRequest?.Invoke(item.Key, item.Value));
                }
            }
            catch (Exception exception)
            {
                _OnConnectionLost(connectionId, exception);
            }
        }

        private static void _ReadExactly(Stream stream, byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = stream.Read(buffer, offset, buffer.Length - offset);
                // Read returns 0 at end of stream, which is taken as the server closing the
                // connection.
                if (read <= 0)
                    throw new EndOfStreamException("Connection closed by the server");
                offset += read;
            }
        }

        #endregion

        #region Private

        private void _Dispatch(Message message, long packetId)
        {
            // ErrorRequests are matched by game id only and other messages by each IsReply; Find
            // returns the oldest match.
            PendingReply pending = message.RequestCase == Message.RequestOneofCase.ErrorRequest
                ? _pendingReplies.Find(reply => reply.GameId == message.ErrorRequest.GameId)
                : _pendingReplies.Find(reply => reply.IsReply(message));
            if (pending != null)
            {
                // Removed before its callback runs, so each pending request is settled exactly
                // once.
                _pendingReplies.Remove(pending);
                if (message.RequestCase == Message.RequestOneofCase.ErrorRequest)
                    pending.OnError(message.ErrorRequest.Code);
                else
                    pending.OnReply(message);
            }

            // Listeners always get the message as well, after any pending reply's callback,
            // whether or not it was a reply.
            DidReceiveRequest?.Invoke(message, packetId);
            switch (message.RequestCase)
            {
                case Message.RequestOneofCase.PingRequest:
                    PingRequestReceived?.Invoke(message.PingRequest, packetId);
                    break;
                case Message.RequestOneofCase.ErrorRequest:
                    ErrorRequestReceived?.Invoke(message.ErrorRequest, packetId);
                    break;
                case Message.RequestOneofCase.ClientDataRequest:
                    ClientDataRequestReceived?.Invoke(message.ClientDataRequest, packetId);
                    break;
                case Message.RequestOneofCase.LobbyGameCreatedRequest:
                    LobbyGameCreatedRequestReceived?.Invoke(message.LobbyGameCreatedRequest, packetId);
                    break;
            }
        }

        //! Closes the connection if it is still the given one; true when it was open
        private bool _Close(int connectionId)
        {
            lock (_lock)
            {
                // Returns false for a stale id or a connection that is not open, so only one of a
                // racing reader, writer or Disconnect reports the loss.
                if (connectionId != _connectionId || ConnectionState != ConnectionState.Connected)
                    return false;
                // Bumping the id makes this connection's reader and writer stale.
                _connectionId++;
                ConnectionState = ConnectionState.NotConnected;
                _stream?.Dispose();
                _tcpClient?.Close();
                _stream = null;
                _tcpClient = null;
                _sendQueue.Clear();
                // Wakes the writer so it sees the new state and exits.
                Monitor.PulseAll(_lock);
                return true;
            }
        }

        private void _OnConnectionFailed(int connectionId, Exception exception)
        {
            lock (_lock)
            {
                // A stale attempt leaves the state and the events to the current one.
                if (connectionId != _connectionId)
                    return;
                ConnectionState = ConnectionState.FailedToConnect;
            }
            // The exception is null when no host was set.
            if (exception != null)
                GalterixLogger.LogException(exception, _kModuleName, GalterixLogger.Severity.Warning);
            _CoreEvent(() =>
            {
                if (exception != null)
                    DidDetectError?.Invoke(exception);
                FailedToConnectToServer?.Invoke();
            });
        }

        private void _OnConnectionLost(int connectionId, Exception exception)
        {
            // Only the first loss report for the current connection raises events.
            if (!_Close(connectionId))
                return;
            GalterixLogger.Warning(_kModuleName, "Connection lost: " + exception.Message);
            _CoreEvent(() =>
            {
                DidDetectError?.Invoke(exception);
                _FailPendingReplies();
                DisconnectedFromServer?.Invoke();
            });
        }

        private void _FailPendingReplies()
        {
            // Copied and cleared first, so callbacks that send new requests add to an empty list
            // and are not failed in this pass.
            var pendingReplies = _pendingReplies.ToArray();
            _pendingReplies.Clear();
            foreach (var pending in pendingReplies)
                pending.OnError(ErrorCode.WrongState);
        }

        private static bool _IsPinned(X509Certificate certificate, string[] pinPublicKeys)
        {
            if (certificate == null)
                return false;
            string publicKey = new X509Certificate2(certificate).GetPublicKeyString();
            foreach (string key in pinPublicKeys)
            {
                // Accepts the certificate's public key string when it equals a pinned key as
                // written, or that key with its first 11 characters removed; keys shorter than 11
                // characters are only compared whole.
                if (publicKey == key || (key.Length >= 11 && publicKey == key.Remove(0, 11)))
                    return true;
            }
            return false;
        }

        private static void _CoreEvent(Action action)
        {
            // Every event goes through the core EventManager queue, so listeners run on its thread
            // in the order queued.
            CoreApplication.Instance.EventManager.QueueEvent(action);
        }

        #endregion
    }
}
