// Part of the server stand-in (a stand-in for the publisher's services): plain HTTP on 127.0.0.1, each
// request answered on the thread pool by the service that derives from this.
using System;
using System.Net;
using System.Threading;

namespace StandInServer
{
    public abstract class HttpService
    {
        private readonly HttpListener m_Listener = new HttpListener();
        private readonly string m_Name;

        protected HttpService(int aPort, string aName)
        {
            m_Name = aName;
            m_Listener.Prefixes.Add("http://127.0.0.1:" + aPort + "/");
        }

        public void Start()
        {
            m_Listener.Start();
            new Thread(() =>
            {
                while (m_Listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = m_Listener.GetContext(); } catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
            }) { IsBackground = true, Name = m_Name }.Start();
        }

        public void Stop() { m_Listener.Close(); }

        protected abstract void Answer(HttpListenerContext aContext);
    }
}
