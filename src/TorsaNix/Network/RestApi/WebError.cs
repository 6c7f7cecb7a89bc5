using System;
using UnityEngine;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// Error of a web call: the HTTP status (or -1 for a client-side failure) and the error name.
    /// The raw body is kept so that a caller can read it as a more detailed error type.
    /// </summary>
    [Serializable]
    public class WebError
    {
        public int status;
        public string error;

        [NonSerialized] public string rawBody;

        public WebError()
        {
        }

        public WebError(string error, int status)
        {
            this.error = error;
            this.status = status;
        }

        //! This error as T: itself when it is one, else its raw body read as T; null when neither
        public T ToChildError<T>() where T : WebError
        {
            if (this is T)
                return (T)this;
            if (string.IsNullOrEmpty(rawBody))
                return null;
            try
            {
                T child = JsonUtility.FromJson<T>(rawBody);
                if (child != null)
                    child.rawBody = rawBody;
                return child;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public override string ToString()
        {
            return $"{GetType().Name} {status}: {error}";
        }
    }
}
