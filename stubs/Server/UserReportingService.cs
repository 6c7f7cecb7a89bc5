// Stand-in for the user-reporting service that Unity User Reporting's client posts to (a stand-in): plain
// HTTP on 127.0.0.1; answers the project ping and keeps each report posted to /api/userreporting as it
// came (its JSON: fields, dimensions, device metadata, attachments), printing its message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    public class UserReportingService : HttpService
    {
        private readonly List<JObject> m_Reports = new List<JObject>();

        public UserReportingService(int aPort) : base(aPort, "UserReporting")
        {
        }

        //! The reports received, oldest first
        public List<JObject> Reports { get { lock (m_Reports) return m_Reports.ToList(); } }

        protected override void Answer(HttpListenerContext aContext)
        {
            string body = new StreamReader(aContext.Request.InputStream).ReadToEnd();
            string path = aContext.Request.Url.AbsolutePath.TrimEnd('/');
            int status = 404;
            if (aContext.Request.HttpMethod == "POST" && path.EndsWith("/ping"))
                status = 200;
            else if (aContext.Request.HttpMethod == "POST" && path == "/api/userreporting")
            {
                JObject report = JObject.Parse(body);
                report["Identifier"] = Guid.NewGuid().ToString("N");
                lock (m_Reports) m_Reports.Add(report);
                body = report.ToString();
                status = 200;
                string message = report["Fields"]?.FirstOrDefault(f => (string)f["Name"] == "Message")?["Value"]?.ToString();
                Console.WriteLine("User report received: \"" + message + "\", attachments " + string.Join(", ", report["Attachments"]?.Select(a => (string)a["FileName"]) ?? new string[0]));
            }
            byte[] bytes = Encoding.UTF8.GetBytes(status == 200 ? body : "");
            aContext.Response.StatusCode = status;
            aContext.Response.ContentType = "application/json";
            try { aContext.Response.OutputStream.Write(bytes, 0, bytes.Length); aContext.Response.Close(); }
            catch (HttpListenerException) { } // the client went, or the service stopped
        }
    }
}
