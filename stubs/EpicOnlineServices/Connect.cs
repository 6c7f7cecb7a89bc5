// Stand-in for the Epic Online Services connect interface (namespace Epic.OnlineServices.Connect): with no
// connection to Epic's services, logins and user creation complete with NoConnection.
using System;
using Epic.OnlineServices.Platform;

namespace Epic.OnlineServices.Connect
{
    public class ContinuanceToken { }

    public class Credentials
    {
        public string Token { get; set; }
        public ExternalCredentialType Type { get; set; }
    }

    public class LoginOptions
    {
        public Credentials Credentials { get; set; }
    }

    public class LoginCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
        public ProductUserId LocalUserId { get; set; }
        public ContinuanceToken ContinuanceToken { get; set; }
    }

    public class CreateUserOptions
    {
        public ContinuanceToken ContinuanceToken { get; set; }
    }

    public class CreateUserCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
        public ProductUserId LocalUserId { get; set; }
    }

    public class ConnectInterface
    {
        private readonly PlatformInterface m_Platform;

        internal ConnectInterface(PlatformInterface platform) { m_Platform = platform; }

        /// <summary>
        /// The options are never read, so even empty credentials end in NoConnection here, while
        /// the SDK checks its options first and answers bad ones with InvalidParameters.
        /// </summary>
        public void Login(LoginOptions options, object clientData, Action<LoginCallbackInfo> completionDelegate)
        {
            m_Platform.Post(() => completionDelegate(new LoginCallbackInfo { ResultCode = Result.NoConnection, ClientData = clientData }));
        }

        public void CreateUser(CreateUserOptions options, object clientData, Action<CreateUserCallbackInfo> completionDelegate)
        {
            m_Platform.Post(() => completionDelegate(new CreateUserCallbackInfo { ResultCode = Result.NoConnection, ClientData = clientData }));
        }
    }
}
