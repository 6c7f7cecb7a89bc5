// Stand-in for the publisher's REST API (a stand-in): plain HTTP on 127.0.0.1, answering the calls the game
// makes (OAuth tokens, the signed-in user and its e-mail, users, ranks, opponents, awards, game data, password
// reset) and the online version file, from the in-memory accounts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace StandInServer
{
    /// <summary>
    /// Serves every request through Answer, which turns whatever Route returns into JSON: a thrown
    /// exception becomes a 500 error body and a null result a 404. Route answers the version file
    /// and the token POST without a bearer token, then requires a known token before dispatching on
    /// the path segments under main/v1. Game names seen in paths or in the game query accumulate in
    /// m_GameNames and are echoed per user in the users listing. The users and ranks lists go
    /// through Page, which applies offset and limit (limit defaults to 20) and adds a next link
    /// while items remain. Opponents and m_GameNames are shared across requests and are read and
    /// written under their own locks.
    /// </summary>
    public class RestApi : HttpService
    {
        private readonly Accounts m_Accounts;
        //! Opponents met in online games, by account id
        public readonly Dictionary<int, HashSet<int>> Opponents = new Dictionary<int, HashSet<int>>();
        //! The one game is known by every name a client has named it by (in a path or a game query), as well as by GameServer.GameType
        private readonly HashSet<string> m_GameNames = new HashSet<string> { GameServer.GameType };

        public RestApi(Accounts aAccounts, int aPort) : base(aPort, "RestApi")
        {
            m_Accounts = aAccounts;
        }

        protected override void Answer(HttpListenerContext aContext)
        {
            int status = 200;
            object body;
            try
            {
                body = Route(aContext.Request, ref status);
            }
            catch (Exception e)
            {
                status = 500;
                body = new { error = "server_error", status, error_description = e.Message };
            }
            if (body == null) { status = 404; body = new { error = "not_found", status }; }
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
            aContext.Response.StatusCode = status;
            aContext.Response.ContentType = "application/json";
            aContext.Response.OutputStream.Write(bytes, 0, bytes.Length);
            aContext.Response.Close();
            Console.WriteLine("REST " + aContext.Request.HttpMethod + " " + aContext.Request.Url.PathAndQuery + " -> " + status);
        }

        private object Route(HttpListenerRequest aRequest, ref int aStatus)
        {
            string[] path = aRequest.Url.AbsolutePath.Trim('/').Split('/');
            string query(string aName) => aRequest.QueryString[aName];
            if (path.Last() == "OnlineVersion.json")
                return new Dictionary<string, int> { { "Production", 0 }, { "Staging", 0 }, { "Beta", 0 } }; // our choice: version 0, as the game's own asset
            if (aRequest.HttpMethod == "POST" && aRequest.Url.AbsolutePath == "/main/v2/oauth/token")
                return Token(Form(aRequest), ref aStatus);

            string bearer = aRequest.Headers["Authorization"]?.Replace("Bearer ", "");
            if (!m_Accounts.IsToken(bearer))
            {
                aStatus = 401;
                return new { error = "invalid_token", status = 401, error_description = "The access token is missing or unknown" };
            }
            Account me = m_Accounts.ByToken(bearer);
            if (path.Length < 3 || path[0] != "main" || path[1] != "v1") return null;
            string gameName = path[2] == "game" && path.Length >= 4 ? path[3] : path.Length >= 6 && path[4] == "rank" ? path[5] : query("game");
            if (gameName != null) lock (m_GameNames) m_GameNames.Add(gameName);

            // /main/v1/user/{id|me}/…
            if (path[2] == "user" && path.Length >= 4)
            {
                Account user = path[3] == "me" ? me : m_Accounts.ById(int.TryParse(path[3], out int id) ? id : 0);
                if (user == null) { aStatus = 404; return new { error = "unknown_user", status = 404 }; }
                if (path.Length == 4)
                    return new { data = new { user_id = user.Id, login_name = user.Login, email = user.Email, validated = user.Validated,
                        join_date = user.JoinDate.ToString("yyyy-MM-ddTHH:mm:ssZ"), coppa = false } };
                if (aRequest.HttpMethod != "GET" && user != me) { aStatus = 403; return new { error = "forbidden", status = 403 }; }
                if (path[4] == "email")
                    lock (user) { user.Email = (string)Body(aRequest)["email"]; return new { error = false, status = 200 }; }
                if (path[4] == "gamedata")
                    lock (user) { user.GameData = (string)Body(aRequest)["data"]; return new { error = false, status = 200 }; }
                if (path[4] == "awards" && aRequest.HttpMethod == "POST")
                {
                    lock (user) user.Awards.AddRange(Body(aRequest)["awards"].Select(a => (string)a["tag"]).Where(tag => !user.Awards.Contains(tag)).Distinct().ToList());
                    return new { error = false, status = 200 };
                }
                if (path[4] == "awards")
                    lock (user) return new { error = false, status = 200, data = new { total = user.Awards.Count, _links = new { },
                        awards = user.Awards.Select((tag, i) => new { id = i + 1, tag }).ToArray() } };
                if (path[4] == "rank")
                    return new { data = new { user_id = user.Id, login_name = user.Login, nbgames = user.NbGames, rank = user.Rank, karma = user.Karma,
                        rankscore = user.RankScore, flag_type = "established" } };
                if (path[4] == "onlinegames" && path.Last() == "opponents")
                    lock (Opponents) return new { data = new { opponents = (Opponents.TryGetValue(user.Id, out HashSet<int> ids) ? ids : new HashSet<int>())
                        .Select(m_Accounts.ById).Select(a => new { user_id = a.Id, login_name = a.Login }).ToArray() } };
                if (path[4] == "password")
                    lock (user) { user.PasswordResetAskedAt = DateTime.UtcNow; return new { error = false, status = 200 }; }
            }
            if (path[2] == "users")
            {
                IEnumerable<Account> found = m_Accounts.All();
                if (query("login_name") != null) found = found.Where(a => a.Login.IndexOf(query("login_name"), StringComparison.OrdinalIgnoreCase) >= 0);
                if (query("user_ids") != null) { var ids = query("user_ids").Split(',').ToList(); found = found.Where(a => ids.Contains(a.Id.ToString())); }
                return Page(found.ToList(), aRequest, "users", a => new { user_id = a.Id, login_name = a.Login, features = new string[0],
                    onlinegames = GameNames().Select(g => new { game = g, nbgames = a.NbGames, rank = a.Rank, karma = a.Karma, rankscore = a.RankScore }).ToArray() });
            }
            if (path[2] == "game" && path.Length >= 5 && path[4] == "gamedata")
            {
                var ids = (query("user_ids") ?? "").Split(',').ToList();
                return new { data = new { gamedata = m_Accounts.All().Where(a => ids.Contains(a.Id.ToString()) && a.GameData != null)
                    .Select(a => new { user_id = a.Id, data = a.GameData }).ToArray() } };
            }
            if (path[2] == "game" && path.Length >= 5 && path[4] == "ranks")
            {
                m_Accounts.UpdateRanks();
                return Page(m_Accounts.All().Where(a => a.Rank > 0).OrderBy(a => a.Rank).ToList(), aRequest, "ranks",
                    a => new { user_id = a.Id, login_name = a.Login, rank = a.Rank, rankscore = a.RankScore, nbgames = a.NbGames });
            }
            return null;
        }

        private List<string> GameNames() { lock (m_GameNames) return m_GameNames.ToList(); }

        private object Token(Dictionary<string, string> aForm, ref int aStatus)
        {
            Account account = null;
            string grant = aForm.GetValueOrDefault("grant_type");
            if (grant == "password")
            {
                account = m_Accounts.SignIn(aForm.GetValueOrDefault("username"), aForm.GetValueOrDefault("password"));
                if (account == null)
                {
                    aStatus = 401;
                    return new { error = "invalid_grant", status = 401, error_description = "Invalid username and password combination" };
                }
            }
            else if (grant == "refresh_token")
            {
                account = m_Accounts.ByRefreshToken(aForm.GetValueOrDefault("refresh_token"));
                if (account == null) { aStatus = 400; return new { error = "invalid_grant", status = 400, error_description = "Invalid refresh token" }; }
            }
            else if (grant != "client_credentials")
            {
                aStatus = 400;
                return new { error = "unsupported_grant_type", status = 400 };
            }
            (string token, string refresh) = m_Accounts.GiveTokens(account);
            // Our choice: an hour, as a token must outlive the client's 30-second margin
            return new { access_token = token, token_type = "bearer", expires_in = 3600, scope = account == null ? "public" : "public private", refresh_token = refresh };
        }

        private static object Page<T>(List<T> aItems, HttpListenerRequest aRequest, string aName, Func<T, object> aMake)
        {
            int offset = int.TryParse(aRequest.QueryString["offset"], out int o) ? o : 0;
            int limit = int.TryParse(aRequest.QueryString["limit"], out int l) ? l : 20;
            var page = aItems.Skip(offset).Take(limit).Select(aMake).ToArray();
            var links = offset + limit < aItems.Count ? (object)new { next = "offset=" + (offset + limit) } : new { };
            return new { data = new Dictionary<string, object> { { "total", aItems.Count }, { "_links", links }, { aName, page } } };
        }

        private static Newtonsoft.Json.Linq.JObject Body(HttpListenerRequest aRequest)
        {
            return Newtonsoft.Json.Linq.JObject.Parse(new StreamReader(aRequest.InputStream).ReadToEnd());
        }

        private static Dictionary<string, string> Form(HttpListenerRequest aRequest)
        {
            string text = new StreamReader(aRequest.InputStream).ReadToEnd();
            return text.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2))
                .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => p.Length > 1 ? Uri.UnescapeDataString(p[1].Replace('+', ' ')) : "");
        }
    }
}
