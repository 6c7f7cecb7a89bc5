// Stand-in for the Epic Online Services user info interface (namespace Epic.OnlineServices.UserInfo):
// no user can be looked up without a connection; nothing is cached to copy.
using System;
using Epic.OnlineServices.Platform;

namespace Epic.OnlineServices.UserInfo
{
    public class QueryUserInfoOptions
    {
        public EpicAccountId LocalUserId { get; set; }
        public EpicAccountId TargetUserId { get; set; }
    }

    public class QueryUserInfoCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
        public EpicAccountId LocalUserId { get; set; }
        public EpicAccountId TargetUserId { get; set; }
    }

    public class CopyUserInfoOptions
    {
        public EpicAccountId LocalUserId { get; set; }
        public EpicAccountId TargetUserId { get; set; }
    }

    public class UserInfoData
    {
        public string DisplayName { get; set; }
    }

    public class UserInfoInterface
    {
        private readonly PlatformInterface m_Platform;

        internal UserInfoInterface(PlatformInterface platform) { m_Platform = platform; }

        public void QueryUserInfo(QueryUserInfoOptions options, object clientData, Action<QueryUserInfoCallbackInfo> completionDelegate)
        {
            // Every query ends with NoConnection, whatever the options, where the Epic Online
            // Services SDK asks Epic's services for the user.
            m_Platform.Post(() => completionDelegate(new QueryUserInfoCallbackInfo
            {
                ResultCode = Result.NoConnection, ClientData = clientData, LocalUserId = options.LocalUserId, TargetUserId = options.TargetUserId
            }));
        }

        public Result CopyUserInfo(CopyUserInfoOptions options, out UserInfoData outUserInfo)
        {
            // Always NotFound with null output, where the SDK copies the user info cached by a
            // successful QueryUserInfo.
            outUserInfo = null;
            return Result.NotFound;
        }
    }
}
