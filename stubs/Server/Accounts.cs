// Stand-in for the publisher's account service (a stand-in, in memory): a login signs up on first use with
// its password and must give the same one after; access and refresh tokens name the account they were
// given to; each account keeps its karma, rank, games played, buddies and ignored players, awards, e-mail, game
// data and password reset requests.
using System;
using System.Collections.Generic;
using System.Linq;

namespace StandInServer
{
    public class Account
    {
        public int Id;
        public string Login;
        public string Password;
        public DateTime JoinDate = DateTime.UtcNow;
        //! Our choice: every account starts with these
        public int Karma = 75;
        public double RankScore = 1000;
        public int NbGames;
        public int Rank;
        public readonly HashSet<int> Buddies = new HashSet<int>();
        public readonly HashSet<int> Ignored = new HashSet<int>();
        public readonly List<string> Awards = new List<string>();
        //! Null until the user gives one; our choice: the stand-in mails nothing, so an account has nothing to confirm
        public string Email;
        public bool Validated = true;
        //! The game's own data (its preferences) as the client sent it; null until sent
        public string GameData;
        //! When a password reset was last asked
        public DateTime? PasswordResetAskedAt;

        public com.zenmerix.Player ToPlayer(int aLocalId = 0)
        {
            return new com.zenmerix.Player { Id = aLocalId, WWWId = Id, Name = Login, Karma = Karma, RankScore = RankScore, Rank = Rank, NbGames = NbGames };
        }
    }

    public class Accounts
    {
        private readonly object m_Lock = new object();
        private readonly Dictionary<string, Account> m_ByLogin = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Account> m_ByToken = new Dictionary<string, Account>();
        private readonly Dictionary<string, Account> m_ByRefreshToken = new Dictionary<string, Account>();
        private readonly HashSet<string> m_PublicTokens = new HashSet<string>();

        /// <summary>Signs up an unknown login; null when the login is known with another password.</summary>
        public Account SignIn(string aLogin, string aPassword)
        {
            if (string.IsNullOrEmpty(aLogin) || string.IsNullOrEmpty(aPassword)) return null;
            lock (m_Lock)
            {
                if (!m_ByLogin.TryGetValue(aLogin, out Account account))
                    m_ByLogin[aLogin] = account = new Account { Id = m_ByLogin.Count + 1, Login = aLogin, Password = aPassword };
                return account.Password == aPassword ? account : null;
            }
        }

        /// <summary>A new access token (and refresh token) for the account, or a public token for null.</summary>
        public (string, string) GiveTokens(Account aAccount)
        {
            string token = Guid.NewGuid().ToString("N"), refresh = Guid.NewGuid().ToString("N");
            lock (m_Lock)
            {
                if (aAccount == null) { m_PublicTokens.Add(token); return (token, null); }
                m_ByToken[token] = aAccount;
                m_ByRefreshToken[refresh] = aAccount;
            }
            return (token, refresh);
        }

        public Account ByRefreshToken(string aRefreshToken)
        {
            lock (m_Lock) return aRefreshToken != null && m_ByRefreshToken.TryGetValue(aRefreshToken, out Account a) ? a : null;
        }

        public Account ByToken(string aToken)
        {
            lock (m_Lock) return aToken != null && m_ByToken.TryGetValue(aToken, out Account a) ? a : null;
        }

        public bool IsToken(string aToken)
        {
            lock (m_Lock) return aToken != null && (m_ByToken.ContainsKey(aToken) || m_PublicTokens.Contains(aToken));
        }

        public Account ById(int aId)
        {
            lock (m_Lock) return m_ByLogin.Values.FirstOrDefault(a => a.Id == aId);
        }

        public List<Account> All()
        {
            lock (m_Lock) return m_ByLogin.Values.OrderBy(a => a.Id).ToList();
        }

        /// <summary>Ranks by rank score the accounts that played a game (1 = best).</summary>
        public void UpdateRanks()
        {
            lock (m_Lock)
            {
                int rank = 0;
                foreach (Account account in m_ByLogin.Values.Where(a => a.NbGames > 0).OrderByDescending(a => a.RankScore))
                    account.Rank = ++rank;
            }
        }
    }
}
