// Stand-in for UnityEngine.WWW (Unity engine's older web request): a GET handed on to UnityWebRequest;
// a coroutine that yields it waits until the response (or the failure) has arrived.
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private readonly UnityWebRequest m_Request;

        public WWW(string url)
        {
            m_Request = UnityWebRequest.Get(url);
            m_Request.SendWebRequest();
        }

        public bool isDone { get { return m_Request.isDone; } }
        public string error { get { return m_Request.error; } }
        public string text { get { return m_Request.downloadHandler.text; } }

        public override bool keepWaiting { get { return !m_Request.isDone; } }
    }
}
