using System;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// Error body of a call that links and unlinks several partner accounts at once: which of
    /// them failed, each with the reason.
    /// </summary>
    [Serializable]
    public class ApiResponseLinkUnlinkMultipleError : ApiResponseError
    {
        public ErrorDetails error_details;

        [Serializable]
        public class ErrorDetails
        {
            public string[] link;
            public string[] unlink;
        }
    }
}
