/*
 * Holds the signed-in player's account fields read-only. A Builder is filled either field by field
 * or from a parsed UserDataJson reply, and the private constructor copies the values from the
 * builder's getters. Validate checks the two fields that an account needs, and the other fields
 * may stay null.
 */
using System;
using System.Collections.Generic;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// The signed-in player's account, made only through its Builder.
    /// </summary>
    [Serializable]
    public class User
    {
        public int UserId { get; private set; }
        public string LoginName { get; private set; }
        public string Email { get; private set; }
        public bool? Validated { get; private set; }
        public DateTime? JoinDate { get; private set; }
        public bool? Coppa { get; private set; }

        /// <summary>
        /// Because of the cast, only a User.Builder can feed this constructor; any other
        /// Builder&lt;User&gt; throws InvalidCastException.
        /// </summary>
        private User(Utils.Builder<User> builder)
        {
            var typedBuilder = (Builder)builder;
            UserId = typedBuilder.GetUserId;
            LoginName = typedBuilder.GetLoginName;
            Email = typedBuilder.GetEmail;
            Validated = typedBuilder.GetValidated;
            JoinDate = typedBuilder.GetJoinDate;
            Coppa = typedBuilder.GetCoppa;
        }

        public class Builder : Utils.Builder<User>
        {
            /// <summary>
            /// The value -1 marks an unset id, which Validate rejects along with 0 and any negative
            /// value.
            /// </summary>
            private int _userId = -1;
            private string _loginName;
            private string _email;
            private bool? _validated;
            private DateTime? _joinDate;
            private bool? _coppa;

            public Builder()
            {
            }

            //! A join date that DateTime cannot read stays unknown
            public Builder(UserDataJson raw)
            {
                // Neither raw nor raw.data may be null, since every field is read from raw.data
                // without checks.
                _userId = raw.data.user_id;
                _loginName = raw.data.login_name;
                _email = raw.data.email;
                _validated = raw.data.validated;
                _coppa = raw.data.coppa;
                DateTime joinDate;
                if (raw.data.join_date != null && DateTime.TryParse(raw.data.join_date, out joinDate))
                    _joinDate = joinDate;
            }

            /// <summary>
            /// Returns null, not an empty array, when both checks pass, because the list is made
            /// only on the first error. For example, user id 0 with login name "" gives two errors,
            /// UserId then LoginName.
            /// </summary>
            public override BuilderErrors[] Validate()
            {
                List<BuilderErrors> errors = null;

                if (_userId <= 0)
                {
                    errors = errors ?? new List<BuilderErrors>();
                    errors.Add(new BuilderErrors("UserId", "\"user_id\" must be positive"));
                }
                if (string.IsNullOrEmpty(_loginName))
                {
                    errors = errors ?? new List<BuilderErrors>();
                    errors.Add(new BuilderErrors("LoginName", "\"login_name\" must not be empty"));
                }

                return errors?.ToArray();
            }

            public int GetUserId => _userId;
            public string GetLoginName => _loginName;
            public string GetEmail => _email;
            public bool? GetValidated => _validated;
            public DateTime? GetJoinDate => _joinDate;
            public bool? GetCoppa => _coppa;
        }
    }
}
