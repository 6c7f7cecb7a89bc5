// Stand-in for the publisher's scalable game server (a stand-in): TLS on 127.0.0.1 with the fixed test
// certificate, frames of a 4-byte big-endian length and a protobuf com.zenmerix.mm.Message. On in-memory
// state it signs players in with their REST token, keeps the lobby (players, open games), creates, joins,
// starts (when full) and invites to games, relays each client's turn data to the others, keeps each game's
// state, turn and status report, and handles chat, buddies, ignore lists, clocks, forfeits and outcomes.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using com.zenmerix;
using com.zenmerix.async;
using com.zenmerix.mm;
using Google.Protobuf;

namespace StandInServer
{
    public partial class GameServer
    {
        //! The game type the game's NetworkParameters asset names
        public const string GameType = "boardgame";
        //! Our choice: how many chat lines a channel keeps
        private const int CHAT_HISTORY = 50;

        private class Client
        {
            public Stream Stream;
            public Account Account;
            public bool InLobby;
            //! The game this client switched to (0: none), whose players see it in game
            public long GameId;
            //! Whether the client subscribed to the presence service: only then is it told of its buddies' and watched players' presence
            public bool PresenceSubscribed;
        }

        private class Game
        {
            public long Id;
            public GameConfiguration Configuration;
            public string Password = "";
            public readonly List<Account> Players = new List<Account>();
            public GameStatus Status = GameStatus.NotStarted;
            public int TurnId, TurnIndex, InvitedBy;
            public readonly List<int> NextPlayerIds = new List<int>();
            public ByteString Data = ByteString.Empty, SummaryData = ByteString.Empty;
            public readonly List<int> Forfeiters = new List<int>(), OutcomeNotSeen = new List<int>();
            public readonly Dictionary<int, bool> Answers = new Dictionary<int, bool>();
            public readonly List<KarmaUpdate> KarmaUpdates = new List<KarmaUpdate>();
            public long CreatedAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            //! The time each seat has spent on its turns, and when the turn under way began (ms)
            public readonly Dictionary<int, long> TimeUsed = new Dictionary<int, long>();
            public long TurnStartedAt;

            public int LocalId(Account aAccount) { return Players.IndexOf(aAccount) + 1; }
            public IEnumerable<Player> PlayerList() { return Players.Select((a, i) => a.ToPlayer(i + 1)); }
            public GameDetails Details()
            {
                var details = new GameDetails { GameId = Id, Configuration = Configuration };
                details.Players.AddRange(PlayerList());
                return details;
            }
        }

        private readonly object m_Lock = new object();
        private readonly Accounts m_Accounts;
        private readonly RestApi m_Rest;
        private readonly X509Certificate2 m_Certificate;
        private readonly TcpListener m_Listener;
        private readonly List<Client> m_Clients = new List<Client>();
        private readonly Dictionary<long, Game> m_Games = new Dictionary<long, Game>();
        private readonly Dictionary<long, List<ChatHistoryEntry>> m_Chats = new Dictionary<long, List<ChatHistoryEntry>>();
        private long m_NextGameId = 1, m_NextSessionId = 1;

        public GameServer(Accounts aAccounts, RestApi aRest, X509Certificate2 aCertificate, int aPort)
        {
            m_Accounts = aAccounts;
            m_Rest = aRest;
            m_Certificate = aCertificate;
            // Listens on the loopback address only, so only clients on this machine can connect,
            // unlike the publisher's server, which players reach over the network.
            m_Listener = new TcpListener(IPAddress.Loopback, aPort);
        }

        public void Start()
        {
            m_Listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient tcp;
                    try { tcp = m_Listener.AcceptTcpClient(); } catch (Exception) { return; }
                    new Thread(() => Serve(tcp)) { IsBackground = true, Name = "GameServer.Client" }.Start();
                }
            }) { IsBackground = true, Name = "GameServer" }.Start();
        }

        public void Stop()
        {
            m_Listener.Stop();
            lock (m_Lock) foreach (Client client in m_Clients) client.Stream.Dispose();
        }

        #region Connection
        private void Serve(TcpClient aTcp)
        {
            var client = new Client();
            try
            {
                var ssl = new SslStream(aTcp.GetStream(), false);
                ssl.AuthenticateAsServer(m_Certificate);
                client.Stream = ssl;
                lock (m_Lock) m_Clients.Add(client);
                var header = new byte[4];
                while (true)
                {
                    ReadExactly(ssl, header);
                    int size = header[0] << 24 | header[1] << 16 | header[2] << 8 | header[3];
                    if (size == 0) continue;
                    var payload = new byte[size];
                    ReadExactly(ssl, payload);
                    Message message = Message.Parser.ParseFrom(payload);
                    Console.WriteLine("<- " + (client.Account?.Login ?? "?") + " " + message.RequestCase);
                    lock (m_Lock) Handle(client, message);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidProtocolBufferException
                || e is System.Security.Authentication.AuthenticationException)
            {
            }
            finally
            {
                lock (m_Lock)
                {
                    m_Clients.Remove(client);
                    if (client.InLobby) SendLobbyPlayers();
                    if (client.GameId != 0 && m_Games.TryGetValue(client.GameId, out Game left)) SendPresence(left);
                    if (client.Account != null && m_Clients.All(c => c.Account != client.Account))
                    {
                        PresenceToBuddies(client.Account, false);
                        // A player gone leaves the games that have not started
                        foreach (Game game in m_Games.Values.Where(g => g.Status == GameStatus.NotStarted && g.Players.Contains(client.Account)).ToList())
                        {
                            game.Players.Remove(client.Account);
                            if (game.Players.Count == 0) m_Games.Remove(game.Id);
                        }
                        SendLobbyGames();
                    }
                }
                aTcp.Close();
            }
        }

        private static void ReadExactly(Stream aStream, byte[] aBuffer)
        {
            for (int offset = 0, read; offset < aBuffer.Length; offset += read)
                if ((read = aStream.Read(aBuffer, offset, aBuffer.Length - offset)) <= 0) throw new IOException("closed");
        }

        private static void Send(Client aClient, Message aMessage)
        {
            aMessage.RequestNumber = (int)aMessage.RequestCase;
            byte[] payload = aMessage.ToByteArray();
            byte[] frame = new byte[4 + payload.Length];
            frame[0] = (byte)(payload.Length >> 24); frame[1] = (byte)(payload.Length >> 16);
            frame[2] = (byte)(payload.Length >> 8); frame[3] = (byte)payload.Length;
            payload.CopyTo(frame, 4);
            Console.WriteLine("-> " + (aClient.Account?.Login ?? "?") + " " + aMessage.RequestCase);
            try { lock (aClient) { aClient.Stream.Write(frame, 0, frame.Length); aClient.Stream.Flush(); } }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
        }

        private IEnumerable<Client> ClientsOf(Account aAccount) { return m_Clients.Where(c => c.Account == aAccount).ToList(); }

        private void SendTo(Account aAccount, Message aMessage) { foreach (Client c in ClientsOf(aAccount)) Send(c, aMessage.Clone()); }

        private void SendToGame(Game aGame, Message aMessage) { foreach (Account a in aGame.Players) SendTo(a, aMessage); }
        #endregion

        private void Handle(Client aClient, Message aMessage)
        {
            if (aMessage.RequestCase == Message.RequestOneofCase.PingRequest) { Send(aClient, aMessage); return; }
            if (aMessage.RequestCase == Message.RequestOneofCase.AsyncAuthRequest) { Authenticate(aClient, aMessage.AsyncAuthRequest); return; }
            Account me = aClient.Account;
            if (me == null) { Send(aClient, new Message { AsyncConnectionErrorRequest = new AsyncConnectionErrorRequest { Code = AsyncConnectionErrorRequest.Types.ConnectionError.NeedAuthentication } }); return; }
            long gameId = GameIdOf(aMessage);
            Game game = gameId != 0 && m_Games.TryGetValue(gameId, out Game g) ? g : null;
            if (gameId != 0 && game == null && aMessage.RequestCase != Message.RequestOneofCase.LobbyJoinGameRequest
                && aMessage.RequestCase != Message.RequestOneofCase.GetChatHistoryRequest)
            {
                Send(aClient, new Message { ErrorRequest = new ErrorRequest { GameId = gameId, Code = ErrorCode.UnknownGame, Msg = "Unknown game" } });
                return;
            }
            switch (aMessage.RequestCase)
            {
                case Message.RequestOneofCase.AsyncDisconnectRequest: aClient.Stream.Dispose(); break;
                case Message.RequestOneofCase.EnterLobbyRequest:
                    aClient.InLobby = true;
                    Send(aClient, new Message { LobbyEnteredRequest = new LobbyEnteredRequest() });
                    SendLobbyPlayers();
                    Send(aClient, LobbyGames());
                    break;
                case Message.RequestOneofCase.ExitLobbyRequest:
                    aClient.InLobby = false;
                    Send(aClient, new Message { LobbyExitedRequest = new LobbyExitedRequest() });
                    SendLobbyPlayers();
                    break;
                case Message.RequestOneofCase.AskServerStatisticsRequest:
                    Send(aClient, new Message { ServerStatisticsRequest = new ServerStatisticsRequest { HostedGames = m_Games.Count, Players = m_Accounts.All().Count,
                        ConnectedPlayers = m_Clients.Count(c => c.Account != null) } });
                    break;
                case Message.RequestOneofCase.AsyncBuddyListRequest: Send(aClient, BuddyList(me)); break;
                case Message.RequestOneofCase.AsyncIgnoreListRequest:
                    var ignores = new AsyncIgnoreList();
                    ignores.Ignore.AddRange(me.Ignored.Select(id => new AsyncIgnore { PlayerId = id }));
                    ignores.Player.AddRange(me.Ignored.Select(id => m_Accounts.ById(id).ToPlayer()));
                    Send(aClient, new Message { AsyncIgnoreListContentRequest = new AsyncIgnoreListContentRequest { Ignores = ignores } });
                    break;
                case Message.RequestOneofCase.AsyncBuddyManagementRequest: ManageBuddy(aClient, me, aMessage.AsyncBuddyManagementRequest); break;
                case Message.RequestOneofCase.AsyncIgnoreManagementRequest: ManageIgnore(aClient, me, aMessage.AsyncIgnoreManagementRequest); break;
                case Message.RequestOneofCase.WhatsNewPussycatRequest:
                    var reports = new GameStatusReportRequest();
                    reports.Reports.AddRange(m_Games.Values.Where(x => x.Players.Contains(me) && x.Status != GameStatus.NotStarted
                        && (gameId == 0 || x.Id == gameId)).Select(x => Report(x, aMessage.WhatsNewPussycatRequest.SummaryDataOnly)));
                    Send(aClient, new Message { GameStatusReportRequest = reports });
                    break;
                case Message.RequestOneofCase.GetChatHistoryRequest:
                    var history = new ClientChatHistoryRequest { GameId = gameId };
                    if (m_Chats.TryGetValue(gameId, out List<ChatHistoryEntry> entries)) history.Entry.AddRange(entries);
                    Send(aClient, new Message { ClientChatHistoryRequest = history });
                    break;
                case Message.RequestOneofCase.MulticastChatRequest: Chat(me, game, aMessage.MulticastChatRequest); break;
                case Message.RequestOneofCase.LobbyCreateGameRequest:
                    game = NewGame(aMessage.LobbyCreateGameRequest.Configuration, me);
                    game.Password = aMessage.LobbyCreateGameRequest.Password ?? "";
                    Send(aClient, new Message { LobbyGameCreatedRequest = new LobbyGameCreatedRequest { Game = game.Details() } });
                    SendLobbyGames();
                    break;
                case Message.RequestOneofCase.LobbyJoinGameRequest: Join(aClient, me, gameId, game, aMessage.LobbyJoinGameRequest.Password ?? ""); break;
                case Message.RequestOneofCase.LobbyLeaveGameRequest:
                    if (game.Status != GameStatus.NotStarted || !game.Players.Contains(me)) { Error(aClient, gameId, ErrorCode.WrongState); break; }
                    var left = new Message { LobbyPlayerLeftGameRequest = new LobbyPlayerLeftGameRequest { LeavingPlayer = me.ToPlayer(game.LocalId(me)) } };
                    game.Players.Remove(me);
                    left.LobbyPlayerLeftGameRequest.Game = game.Details();
                    SendTo(me, left);
                    SendToGame(game, left);
                    if (game.Players.Count == 0) m_Games.Remove(gameId);
                    SendLobbyGames();
                    break;
                case Message.RequestOneofCase.EngageGameWithFriendsRequest: Invite(me, aMessage.EngageGameWithFriendsRequest); break;
                case Message.RequestOneofCase.AnswerInvitationRequest: Answer(aClient, me, game, aMessage.AnswerInvitationRequest.Accept); break;
                case Message.RequestOneofCase.SwitchedToGameRequest:
                case Message.RequestOneofCase.ResumeSyncGameRequest:
                    aClient.GameId = gameId;
                    SendPresence(game);
                    break;
                case Message.RequestOneofCase.LeaveSyncGameRequest:
                    aClient.GameId = 0;
                    SendPresence(game);
                    break;
                case Message.RequestOneofCase.SubscribePresenceRequest:
                    aClient.PresenceSubscribed = true;
                    break;
                case Message.RequestOneofCase.GetClocksRequest:
                    var clocks = new ClocksStatusRequest { GameId = gameId };
                    clocks.Clock.AddRange(Clocks(game));
                    Send(aClient, new Message { ClocksStatusRequest = clocks });
                    break;
                case Message.RequestOneofCase.MulticastDataRequest:
                    var data = new Message { ClientDataRequest = new ClientDataRequest { GameId = gameId, Data = aMessage.MulticastDataRequest.Data, Sender = me.ToPlayer(game.LocalId(me)) } };
                    foreach (int id in aMessage.MulticastDataRequest.RecipientIds.Distinct().Where(id => id >= 1 && id <= game.Players.Count))
                        SendTo(game.Players[id - 1], data);
                    break;
                case Message.RequestOneofCase.CommitActionRequest: Commit(aClient, me, game, aMessage.CommitActionRequest); break;
                case Message.RequestOneofCase.GameForfeitRequest:
                    if (aClient.GameId == gameId) aClient.GameId = 0;
                    Forfeit(me, game, aMessage.GameForfeitRequest.Abort);
                    SendPresence(game);
                    break;
                case Message.RequestOneofCase.GameOverRequest:
                    // Each client sends its result; one sent after the first is answered with the outcome it waits for
                    if (game.Status != GameStatus.Outcome) GameOver(game, aMessage.GameOverRequest);
                    else { var outcome = new GameOutcomeRequest { GameId = gameId }; outcome.KarmaUpdate.AddRange(game.KarmaUpdates); Send(aClient, new Message { GameOutcomeRequest = outcome }); }
                    break;
                case Message.RequestOneofCase.GameOutcomeConfirmationRequest: game.OutcomeNotSeen.Remove(game.LocalId(me)); break;
                default:
                    if (!HandleSocial(aClient, me, aMessage)) Error(aClient, gameId, ErrorCode.BadRequest);
                    break;
            }
        }

        private static long GameIdOf(Message aMessage)
        {
            IMessage request = (IMessage)typeof(Message).GetProperty(aMessage.RequestCase.ToString())?.GetValue(aMessage);
            var field = request?.Descriptor.FindFieldByName("game_id");
            return field == null ? 0 : Convert.ToInt64(field.Accessor.GetValue(request));
        }

        private static void Error(Client aClient, long aGameId, ErrorCode aCode)
        {
            Send(aClient, new Message { ErrorRequest = new ErrorRequest { GameId = aGameId, Code = aCode, Msg = aCode.ToString() } });
        }

        private void Authenticate(Client aClient, AsyncAuthRequest aRequest)
        {
            Account account = m_Accounts.ByToken(aRequest.PartnerToken?.Token);
            if (account == null)
            {
                Send(aClient, new Message { AsyncConnectionErrorRequest = new AsyncConnectionErrorRequest { Code = AsyncConnectionErrorRequest.Types.ConnectionError.AccessDenied } });
                return;
            }
            aClient.Account = account;
            long session = aRequest.Session != null && aRequest.Session.Id != 0 ? aRequest.Session.Id : m_NextSessionId++;
            Send(aClient, new Message { AsyncConnectedRequest = new AsyncConnectedRequest { Session = new Session { Id = session }, Player = account.ToPlayer() } });
            PresenceToBuddies(account, true);
        }

        #region Lobby
        private Message LobbyGames()
        {
            var list = new GameList();
            list.Games.AddRange(m_Games.Values.Where(x => x.Status == GameStatus.NotStarted).Select(x => x.Details()));
            return new Message { LobbyGameListRequest = new LobbyGameListRequest { GameList = Deflate(list) } };
        }

        private void SendLobbyGames()
        {
            Message games = LobbyGames();
            foreach (Client client in m_Clients.Where(c => c.InLobby)) Send(client, games.Clone());
        }

        private void SendLobbyPlayers()
        {
            var list = new LobbyPlayerListRequest.Types.PlayerList();
            list.Players.AddRange(m_Clients.Where(c => c.InLobby).Select(c => c.Account).Distinct().Select(a => new SmallPlayer
                { WWWId = a.Id, Name = a.Login, Karma = a.Karma, RankScore = a.RankScore, Rank = a.Rank, NbGames = a.NbGames }));
            var message = new Message { LobbyPlayerListRequest = new LobbyPlayerListRequest { PlayerList = Deflate(list) } };
            foreach (Client client in m_Clients.Where(c => c.InLobby)) Send(client, message.Clone());
        }

        //! zlib: a 2-byte header, then deflate (and its checksum), as the client reads it
        private static ByteString Deflate(IMessage aMessage)
        {
            var stream = new MemoryStream();
            using (var zlib = new ZLibStream(stream, CompressionLevel.Optimal, true)) aMessage.WriteTo(zlib);
            return ByteString.CopyFrom(stream.ToArray());
        }

        private Game NewGame(GameConfiguration aConfiguration, Account aCreator)
        {
            var game = new Game { Id = m_NextGameId++, Configuration = aConfiguration ?? new GameConfiguration() };
            game.Players.Add(aCreator);
            m_Games[game.Id] = game;
            return game;
        }

        private void Join(Client aClient, Account aMe, long aGameId, Game aGame, string aPassword)
        {
            LobbyJoinDeniedRequest.Types.JoinError? cause = aGame == null || aGame.Status != GameStatus.NotStarted ? LobbyJoinDeniedRequest.Types.JoinError.UnknownGame
                : aGame.Players.Contains(aMe) ? LobbyJoinDeniedRequest.Types.JoinError.PlayerDuplicate
                : aGame.Players.Count >= aGame.Configuration.MaxPlayers ? LobbyJoinDeniedRequest.Types.JoinError.GameFull
                : aGame.Password.Length > 0 && aGame.Password != aPassword ? LobbyJoinDeniedRequest.Types.JoinError.PasswordMismatch
                : aGame.Players.Any(p => p.Ignored.Contains(aMe.Id)) ? LobbyJoinDeniedRequest.Types.JoinError.Ignored
                : aMe.Karma < aGame.Configuration.MinKarma ? LobbyJoinDeniedRequest.Types.JoinError.NotEnoughKarma
                : (LobbyJoinDeniedRequest.Types.JoinError?)null;
            if (cause != null)
            {
                Send(aClient, new Message { LobbyJoinDeniedRequest = new LobbyJoinDeniedRequest { GameId = aGameId, Cause = cause.Value } });
                return;
            }
            aGame.Players.Add(aMe);
            SendToGame(aGame, new Message { LobbyNewPlayerRequest = new LobbyNewPlayerRequest { Game = aGame.Details(), JoiningPlayer = aMe.Id } });
            // The client never asks to start: the game starts once it is full (our choice)
            if (aGame.Players.Count >= aGame.Configuration.MaxPlayers) StartGame(aGame);
            SendLobbyGames();
        }

        private void StartGame(Game aGame)
        {
            aGame.Status = GameStatus.InProgress;
            aGame.TurnStartedAt = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            aGame.TurnId = aGame.Configuration.FirstPlayer >= 1 && aGame.Configuration.FirstPlayer <= aGame.Players.Count ? aGame.Configuration.FirstPlayer : 1;
            aGame.NextPlayerIds.Clear();
            aGame.NextPlayerIds.Add(aGame.TurnId);
            foreach (Account account in aGame.Players)
            {
                var created = new GameCreatedRequest { GameId = aGame.Id, LocalPlayerId = aGame.LocalId(account), InvitedBy = aGame.InvitedBy, Details = aGame.Details() };
                created.Players.AddRange(aGame.PlayerList());
                SendTo(account, new Message { GameCreatedRequest = created });
            }
            MetOpponents(aGame);
        }
        #endregion

        #region Invitations
        private void Invite(Account aMe, EngageGameWithFriendsRequest aRequest)
        {
            Game game = NewGame(aRequest.Configuration, aMe);
            game.Configuration.Private = true;
            foreach (int id in aRequest.Friends.Where(id => id != aMe.Id).Distinct())
                if (m_Accounts.ById(id) != null) game.Players.Add(m_Accounts.ById(id));
            game.Configuration.MaxPlayers = game.Players.Count;
            game.InvitedBy = 1;
            game.Answers[1] = true;
            game.Status = GameStatus.WaitingInvitation;
            game.Data = aRequest.InitialState;
            game.SummaryData = aRequest.InitialSummaryData;
            game.TurnId = 1;
            game.NextPlayerIds.Add(1);
            foreach (Account account in game.Players)
            {
                var created = new GameCreatedRequest { GameId = game.Id, LocalPlayerId = game.LocalId(account), InvitedBy = 1, Details = game.Details() };
                created.Players.AddRange(game.PlayerList());
                SendTo(account, new Message { GameCreatedRequest = created });
            }
        }

        private void Answer(Client aClient, Account aMe, Game aGame, bool aAccept)
        {
            if (aGame.Status != GameStatus.WaitingInvitation || !aGame.Players.Contains(aMe)) { Error(aClient, aGame.Id, ErrorCode.NotYourInvitation); return; }
            aGame.Answers[aGame.LocalId(aMe)] = aAccept;
            SendToGame(aGame, new Message { InvitationAnsweredRequest = new InvitationAnsweredRequest { GameId = aGame.Id, Accept = aAccept, Invitee = aMe.ToPlayer(aGame.LocalId(aMe)) } });
            if (!aAccept) aGame.Status = GameStatus.Aborted;
            else if (aGame.Answers.Count == aGame.Players.Count)
            { aGame.Status = GameStatus.InProgress; aGame.TurnStartedAt = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); MetOpponents(aGame); }
        }
        #endregion

        #region Turns and outcome
        private StatusReport Report(Game aGame, bool aSummaryOnly = false)
        {
            var report = new StatusReport { GameId = aGame.Id, Status = aGame.Status, TurnId = aGame.TurnId, TurnIndex = aGame.TurnIndex, Configuration = aGame.Configuration,
                SummaryData = aGame.SummaryData, GameCreatedAt = aGame.CreatedAt * 1000 /* ms, as the client reads it */, Data = aSummaryOnly ? ByteString.Empty : aGame.Data };
            report.NextPlayerIds.AddRange(aGame.NextPlayerIds);
            report.Players.AddRange(aGame.PlayerList());
            report.Forfeiters.AddRange(aGame.Forfeiters);
            report.OutcomeNotSeen.AddRange(aGame.OutcomeNotSeen);
            report.KarmaUpdate.AddRange(aGame.KarmaUpdates);
            report.Clock.AddRange(Clocks(aGame));
            if (aGame.InvitedBy != 0)
            {
                report.Invitation = new InvitationDetails { InvitedBy = aGame.InvitedBy };
                report.Invitation.Confirmation.AddRange(aGame.Answers.Select(p => new InvitationDetails.Types.Confirmation { PlayerId = p.Key, Accepted = p.Value }));
            }
            return report;
        }

        private void Commit(Client aClient, Account aMe, Game aGame, CommitActionRequest aRequest)
        {
            if (aGame.Status != GameStatus.InProgress) { Error(aClient, aGame.Id, ErrorCode.WrongState); return; }
            // The commit names the seat that acted: a player of the game may commit for another (the creator commits the colour
            // order for the first player's turn; a client's AI plays a forfeiter's turns)
            if (!aGame.Players.Contains(aMe) || aRequest.PlayerId != aGame.TurnId) { Error(aClient, aGame.Id, ErrorCode.NotYourTurn); return; }
            aGame.Data = aRequest.NextState;
            aGame.SummaryData = aRequest.NextSummaryData;
            aGame.NextPlayerIds.Clear();
            aGame.NextPlayerIds.AddRange(aRequest.NextPlayerIds);
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            aGame.TimeUsed[aGame.TurnId] = aGame.TimeUsed.GetValueOrDefault(aGame.TurnId) + now - aGame.TurnStartedAt;
            aGame.TurnStartedAt = now;
            aGame.TurnId = aGame.NextPlayerIds.Count > 0 ? aGame.NextPlayerIds[0] : aGame.TurnId;
            aGame.TurnIndex++;
            Send(aClient, new Message { ActionCommitedRequest = new ActionCommitedRequest { GameId = aGame.Id, TurnIndex = aGame.TurnIndex } });
        }

        //! Each seat's clock: the game's time a player (its Timeout, in seconds) less what the seat spent on its turns, the turn
        //! under way included (ms, the client reads no more)
        private static IEnumerable<StatusReport.Types.PlayerClock> Clocks(Game aGame)
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), duration = aGame.Configuration.Timeout * 1000L;
            return aGame.PlayerList().Select(p => new StatusReport.Types.PlayerClock { PlayerId = p.Id, Clock = new GameClock { Duration = duration,
                Remaining = Math.Max(0, duration - aGame.TimeUsed.GetValueOrDefault(p.Id) - (p.Id == aGame.TurnId ? now - aGame.TurnStartedAt : 0)) } });
        }

        //! Tells the game's players who is in it (switched to it), connected elsewhere, or away; a client lets only a player in game play for a forfeiter
        private void SendPresence(Game aGame)
        {
            var update = new PlayerPresenceUpdateRequest { GameId = aGame.Id };
            foreach (Player player in aGame.PlayerList())
            {
                List<Client> clients = m_Clients.Where(c => c.Account?.Id == player.WWWId).ToList();
                if (clients.Any(c => c.GameId == aGame.Id)) update.InGame.Add(player.Id);
                else if (clients.Count > 0) update.Present.Add(player.Id);
                else update.Absent.Add(player.Id);
            }
            SendToGame(aGame, new Message { PlayerPresenceUpdateRequest = update });
        }

        private void Forfeit(Account aMe, Game aGame, bool aAbort)
        {
            int id = aGame.LocalId(aMe);
            if (id == 0 || aGame.Forfeiters.Contains(id)) return;
            aGame.Forfeiters.Add(id);
            // Our choice: a forfeiter of a rated game loses at once (5 points of rank score, one game played), before the client
            // goes back to the lobby and asks for its rank; the game's end leaves the seat out
            if (aGame.Configuration.Rated) { aMe.RankScore -= 5; aMe.NbGames++; m_Accounts.UpdateRanks(); }
            SendToGame(aGame, new Message { GameForfeitedRequest = new GameForfeitedRequest { GameId = aGame.Id, PlayerId = id, Aborted = aAbort } });
            // The forfeiter's seat plays on: the other clients replace it by an AI, which one of them runs; the game ends
            // at its own end (GameOverRequest), or here once every player forfeited, each of whom has lost already
            if (aGame.Forfeiters.Count == aGame.Players.Count) GameOver(aGame, new GameOverRequest { GameId = aGame.Id });
        }

        private void GameOver(Game aGame, GameOverRequest aRequest)
        {
            if (aGame.Status == GameStatus.Outcome) return;
            aGame.Status = GameStatus.Outcome;
            var outcome = new GameOutcomeRequest { GameId = aGame.Id };
            foreach (FinalScore score in aRequest.FinalScores.Where(s => s.PlayerId >= 1 && s.PlayerId <= aGame.Players.Count && !aGame.Forfeiters.Contains(s.PlayerId)))
            {
                Account account = aGame.Players[score.PlayerId - 1];
                // Our choice: in a rated game the winner gains 10 points of rank score, the others lose 5 (the games played count
                // rated games, as the rank does); karma rises by one a finished game
                var karma = new KarmaUpdate { PlayerId = score.PlayerId, OldKarma = account.Karma, NewKarma = Math.Min(100, account.Karma + 1) };
                account.Karma = karma.NewKarma;
                if (aGame.Configuration.Rated) { account.RankScore += score.GameRank == 1 ? 10 : -5; account.NbGames++; }
                outcome.KarmaUpdate.Add(karma);
                aGame.KarmaUpdates.Add(karma);
                aGame.OutcomeNotSeen.Add(score.PlayerId);
            }
            m_Accounts.UpdateRanks();
            SendToGame(aGame, new Message { GameOutcomeRequest = outcome });
        }
        #endregion

        #region Chat, buddies, ignore list
        private void Chat(Account aMe, Game aGame, MulticastChatRequest aRequest)
        {
            long gameId = aGame?.Id ?? 0;
            int localId = aGame?.LocalId(aMe) ?? 0;
            if (!m_Chats.ContainsKey(gameId)) m_Chats[gameId] = new List<ChatHistoryEntry>();
            m_Chats[gameId].Add(new ChatHistoryEntry { From = aMe.Login, Text = aRequest.Text, PlayerId = aGame == null ? aMe.Id : localId,
                Timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), Code = aRequest.Code });
            if (m_Chats[gameId].Count > CHAT_HISTORY) m_Chats[gameId].RemoveAt(0);
            var chat = new Message { ClientChatRequest = new ClientChatRequest { GameId = gameId, Text = aRequest.Text, Code = aRequest.Code, Sender = aMe.ToPlayer(localId) } };
            IEnumerable<Account> to = aGame != null ? aGame.Players : m_Clients.Where(c => c.InLobby).Select(c => c.Account).Distinct();
            foreach (Account account in to.Where(a => !a.Ignored.Contains(aMe.Id)).ToList()) SendTo(account, chat);
        }

        private Message BuddyList(Account aMe)
        {
            var buddies = new AsyncBuddyList();
            buddies.Buddy.AddRange(aMe.Buddies.Select(id => new AsyncBuddy { PlayerId = id }));
            buddies.Player.AddRange(aMe.Buddies.Select(id => m_Accounts.ById(id).ToPlayer()));
            buddies.Present.AddRange(aMe.Buddies.Where(id => m_Clients.Any(c => c.Account?.Id == id)));
            return new Message { AsyncBuddyListContentRequest = new AsyncBuddyListContentRequest { Subscribed = true, Buddies = buddies } };
        }

        private void ManageBuddy(Client aClient, Account aMe, AsyncBuddyManagementRequest aRequest)
        {
            Account buddy = m_Accounts.ById(aRequest.Buddy?.PlayerId ?? 0);
            if (buddy == null || buddy == aMe) { Error(aClient, 0, ErrorCode.UnknownPlayer); return; }
            if (aRequest.Operation == AsyncBuddyManagementRequest.Types.Operation.Add && aMe.Buddies.Add(buddy.Id))
                SendTo(aMe, new Message { AsyncBuddyAddedRequest = new AsyncBuddyAddedRequest { AddedBuddy = buddy.ToPlayer() } });
            else if (aRequest.Operation == AsyncBuddyManagementRequest.Types.Operation.Remove && aMe.Buddies.Remove(buddy.Id))
                SendTo(aMe, new Message { AsyncBuddyRemovedRequest = new AsyncBuddyRemovedRequest { RemovedBuddy = new AsyncBuddy { PlayerId = buddy.Id } } });
            else Error(aClient, 0, ErrorCode.WrongState);
        }

        private void ManageIgnore(Client aClient, Account aMe, AsyncIgnoreManagementRequest aRequest)
        {
            Account other = m_Accounts.ById(aRequest.Ignore?.PlayerId ?? 0);
            if (other == null || other == aMe) { Error(aClient, 0, ErrorCode.UnknownPlayer); return; }
            if (aRequest.Operation == AsyncIgnoreManagementRequest.Types.Operation.Add && aMe.Ignored.Add(other.Id))
                SendTo(aMe, new Message { AsyncIgnoreAddedRequest = new AsyncIgnoreAddedRequest { AddedIgnore = other.ToPlayer() } });
            else if (aRequest.Operation == AsyncIgnoreManagementRequest.Types.Operation.Remove && aMe.Ignored.Remove(other.Id))
                SendTo(aMe, new Message { AsyncIgnoreRemovedRequest = new AsyncIgnoreRemovedRequest { RemovedIgnore = new AsyncIgnore { PlayerId = other.Id } } });
            else Error(aClient, 0, ErrorCode.WrongState);
        }

        private void PresenceToBuddies(Account aAccount, bool aPresent)
        {
            var update = new AsyncBuddyPresencePartialUpdateRequest();
            (aPresent ? update.Present : update.Absent).Add(aAccount.Id);
            foreach (Client other in m_Clients.Where(c => c.PresenceSubscribed && (c.Account.Buddies.Contains(aAccount.Id) || Watches(c.Account, aAccount.Id))).ToList())
                Send(other, new Message { AsyncBuddyPresencePartialUpdateRequest = update });
        }
        #endregion
    }
}
