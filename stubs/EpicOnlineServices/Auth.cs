// Stand-in for the Epic Online Services auth interface (namespace Epic.OnlineServices.Auth): no Epic
// account can sign in here, so every login completes with NoConnection and no token is held.
using System;
using Epic.OnlineServices.Platform;

namespace Epic.OnlineServices.Auth
{
    public enum LoginCredentialType { Password, ExchangeCode, PersistentAuth, DeviceCode, Developer, RefreshToken, AccountPortal, ExternalAuth }

    /// <summary>
    /// The EOS SDK also has FriendsManagement, Email and Country scopes, which this enum lacks.
    /// </summary>
    [Flags]
    public enum AuthScopeFlags { NoFlags = 0, BasicProfile = 1, FriendsList = 2, Presence = 4 }

    public class Credentials
    {
        public string Id { get; set; }
        public string Token { get; set; }
        public LoginCredentialType Type { get; set; }
        public ExternalCredentialType ExternalType { get; set; }
    }

    public class Token
    {
        public string AccessToken { get; set; }
    }

    public class LoginOptions
    {
        public Credentials Credentials { get; set; }
        public AuthScopeFlags ScopeFlags { get; set; }
    }

    public class LoginCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
        public EpicAccountId LocalUserId { get; set; }
    }

    public class LogoutOptions
    {
        public EpicAccountId LocalUserId { get; set; }
    }

    public class LogoutCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
    }

    public class DeletePersistentAuthOptions { }

    public class DeletePersistentAuthCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
    }

    public class CopyUserAuthTokenOptions { }

    public class AuthInterface
    {
        private readonly PlatformInterface m_Platform;

        internal AuthInterface(PlatformInterface platform) { m_Platform = platform; }

        public void Login(LoginOptions options, object clientData, Action<LoginCallbackInfo> completionDelegate)
        {
            m_Platform.Post(() => completionDelegate(new LoginCallbackInfo { ResultCode = Result.NoConnection, ClientData = clientData }));
        }

        public void Logout(LogoutOptions options, object clientData, Action<LogoutCallbackInfo> completionDelegate)
        {
            // Logout always fails with InvalidUser here, since no login ever succeeds, whereas the
            // EOS SDK logs the given user out.
            m_Platform.Post(() => completionDelegate(new LogoutCallbackInfo { ResultCode = Result.InvalidUser, ClientData = clientData }));
        }

        /// <summary>Nothing is stored on this device, so there is nothing to delete.</summary>
        public void DeletePersistentAuth(DeletePersistentAuthOptions options, object clientData, Action<DeletePersistentAuthCallbackInfo> completionDelegate)
        {
            m_Platform.Post(() => completionDelegate(new DeletePersistentAuthCallbackInfo { ResultCode = Result.Success, ClientData = clientData }));
        }

        public Result CopyUserAuthToken(CopyUserAuthTokenOptions options, EpicAccountId localUserId, out Token outUserAuthToken)
        {
            outUserAuthToken = null;
            return Result.NotFound;
        }
    }
}
