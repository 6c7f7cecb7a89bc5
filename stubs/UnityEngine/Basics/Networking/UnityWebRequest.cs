// Stand-in for UnityEngine.Networking's UnityWebRequest, its handlers and async operation (Unity engine):
// hands the request on to System.Net.Http.HttpClient; the operation completes on the first frame after
// the response (or the failure) arrives, so a coroutine that yields it resumes then.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] m_Data;

        public byte[] data { get { return m_Data; } }
        /// <summary>
        /// Always decodes as UTF-8, where Unity uses the charset named in the response's
        /// Content-Type when there is one.
        /// </summary>
        public string text { get { return m_Data == null ? "" : Encoding.UTF8.GetString(m_Data); } }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public class UploadHandler
    {
        internal byte[] m_Data;
    }

    /// <summary>A request body of raw bytes.</summary>
    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_Data = data; }
    }

    public class CertificateHandler
    {
        protected virtual bool ValidateCertificate(byte[] certificateData) { return true; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest
    {
        private static readonly HttpClient s_Client = new HttpClient();

        private readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        private Task<(HttpResponseMessage Response, byte[] Body)> m_Task;
        private UnityWebRequestAsyncOperation m_Operation;
        private readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();

        public string url { get; private set; }
        public string method { get; private set; }
        /// <summary>
        /// Unity lets the download handler be replaced after construction, but here only the
        /// constructor sets it.
        /// </summary>
        public DownloadHandler downloadHandler { get; private set; }
        public UploadHandler uploadHandler { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get { return responseCode >= 400; } }

        public UnityWebRequest(Uri uri, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            url = uri.AbsoluteUri;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri) { return Get(new Uri(uri)); }
        public static UnityWebRequest Get(Uri uri) { return new UnityWebRequest(uri, "GET", new DownloadHandlerBuffer(), null); }

        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

        /// <summary>
        /// A header set after SendWebRequest is stored but never sent, where Unity throws an
        /// InvalidOperationException once the request has been sent.
        /// </summary>
        public void SetRequestHeader(string name, string value) { m_Headers[name] = value; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent; a request cannot be sent twice.");
            m_Operation = new UnityWebRequestAsyncOperation();
            HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), url);
            if (uploadHandler != null && uploadHandler.m_Data != null) message.Content = new ByteArrayContent(uploadHandler.m_Data);
            foreach (KeyValuePair<string, string> header in m_Headers)
            {
                // Content headers (such as Content-Type) belong to the body.
                if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
                    message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            m_Task = Send(message, m_Cancel.Token);
            EngineLoop.Updating += Poll;
            return m_Operation;
        }

        private static async Task<(HttpResponseMessage, byte[])> Send(HttpRequestMessage message, CancellationToken cancel)
        {
            HttpResponseMessage response = await s_Client.SendAsync(message, cancel).ConfigureAwait(false);
            return (response, await response.Content.ReadAsByteArrayAsync(cancel).ConfigureAwait(false));
        }

        /// <summary>Stops a request in flight: it ends at once as failed, with the error "Request aborted".</summary>
        public void Abort()
        {
            if (m_Operation == null || isDone) return;
            m_Cancel.Cancel();
            EngineLoop.Updating -= Poll;
            isNetworkError = true;
            error = "Request aborted";
            isDone = true;
            m_Operation.Complete();
        }

        private void Poll()
        {
            if (!m_Task.IsCompleted) return;
            EngineLoop.Updating -= Poll;
            try
            {
                (HttpResponseMessage response, byte[] body) = m_Task.Result;
                responseCode = (long)response.StatusCode;
                if (downloadHandler != null) downloadHandler.m_Data = body;
                if (isHttpError) error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
            }
            catch (AggregateException e)
            {
                isNetworkError = true;
                error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
            isDone = true;
            m_Operation.Complete();
        }
    }
}
