// Stand-in for the Epic Online Services C# SDK (namespace Epic.OnlineServices): result codes, ids and
// helpers that the game uses. The whole stand-in answers as a machine with no Epic account signed in
// and no connection to Epic's services: calls complete on the next platform Tick with NoConnection.
using System;

namespace Epic.OnlineServices
{
    public enum Result
    {
        Success,
        NoConnection,
        InvalidAuth,
        InvalidUser,
        NotFound,
        NotConfigured,
        InvalidState,
        OperationWillRetry,
        AuthExpired,
        AuthExchangeCodeNotFound,
        EcomCheckoutLoadError
    }

    public enum ExternalCredentialType { Epic }

    public static class Common
    {
        /// <summary>Every result is final but the one that says the SDK will try again.</summary>
        public static bool IsOperationComplete(Result result) { return result != Result.OperationWillRetry; }
    }

    public class EpicAccountId
    {
        public EpicAccountId(IntPtr innerHandle) { }
    }

    public class ProductUserId
    {
        public ProductUserId(IntPtr innerHandle) { }
    }
}
