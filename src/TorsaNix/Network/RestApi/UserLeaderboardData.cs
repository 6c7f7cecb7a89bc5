/*
 * Holds a user's leaderboard rank, score, context and time, filled only through the nested
 * Builder. The Builder takes values from chained setters or straight from a rank-score response,
 * and the private constructor copies them across. Values the builder leaves unset stay at its
 * defaults: -1 for rank and score, null for context and time.
 */
using System;
using System.Collections.Generic;
using TorsaNix.Utils;

namespace TorsaNix.Network.RestApi
{
    [System.Serializable]
    public class UserLeaderboardData
    {
        private int _score = -1;
        private string _context = null;
        private int _rank = -1;
        private DateTime? _when = null;
        private bool? _isNew = null;

        #region Properties

        public int Rank => _rank;
        public int Score => _score;
        
        public string Context => _context;
        public DateTime? When => _when;

        /// <summary>
        /// The constructor never copies the builder's IsNew value, so this always stays null.
        /// </summary>
        private bool? IsNew => _isNew;

        #endregion

        private UserLeaderboardData(Utils.Builder<UserLeaderboardData> builder)
        {
            // as gives null for any other builder type, and the next line would then throw a
            // NullReferenceException, so only this nested Builder works.
            var typedBuilder = builder as Builder;
            
            _rank = typedBuilder.GetRank;
            _score = typedBuilder.GetScore;
            
            _context = typedBuilder.GetContext;
            _when = typedBuilder.GetWhen;
            
            
        }

        public class Builder : Utils.Builder<UserLeaderboardData>
        {
            private int _score = -1;
            private string _context = null;
            private int _rank = -1;
            private DateTime? _when = null;
            private bool? _isNew = null;
            public Builder()
            {
            }

            /// <summary>
            /// Reads raw.data.user, so raw, data and user must be non-null. A null when leaves the
            /// time null; otherwise DateTime.Parse uses the current culture and throws
            /// FormatException on text it can't read.
            /// </summary>
            public Builder(UserLeaderboardGetRankScoreDataJson raw)
            {
                _score = raw.data.user.score;
                _context = raw.data.user.context;
                _rank = raw.data.user.rank;
                _when = raw.data.user.when != null ? DateTime.Parse(raw.data.user.when) : (DateTime?) null;
            }
            
            /// <summary>
            /// Returns null rather than an empty array when nothing fails. The only check is
            /// context length: 200 characters passes, 201 adds one error keyed "Context".
            /// </summary>
            public override BuilderErrors[] Validate()
            {
                List<BuilderErrors> errors = null;
                
                if (_context != null && _context.Length > 200)
                {
                    if (errors == null)
                        errors = new List<BuilderErrors>();

                    
                    errors.Add(new BuilderErrors("Context", "\"context\" length must not exceed 200 characters"));
                }

                
                return errors?.ToArray();
            }

            /// <summary>
            /// Each setter returns this, so calls chain, as in new Builder().Score(10).Rank(3).
            /// </summary>
            public Builder Score(int score)
            {
                _score = score;
                return this;
            }
            
            public Builder Context(string context)
            {
                _context = context;
                return this;
            }

            public Builder Rank(int rank)
            {
                _rank = rank;
                return this;
            }
            
            public Builder When(DateTime? when)
            {
                _when = when;
                return this;
            }

            /// <summary>
            /// Takes a plain bool, so once set the stored value is never null again.
            /// </summary>
            public Builder IsNew(bool isNew)
            {
                _isNew = isNew;
                return this;
            }

            public int GetScore => _score;
            public string GetContext => _context;
            public int GetRank => _rank;
            public DateTime? GetWhen => _when;
            public bool? GetIsNew => _isNew;
        }
    }
}
