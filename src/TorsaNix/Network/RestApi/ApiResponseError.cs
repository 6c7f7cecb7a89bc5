using System;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// Error body the REST API sends with a failed call.
    /// </summary>
    [Serializable]
    public class ApiResponseError : WebError
    {
        public string error_description;
        public int error_code;

        public override string ToString()
        {
            return $"{base.ToString()} ({error_code}: {error_description})";
        }
    }
}
