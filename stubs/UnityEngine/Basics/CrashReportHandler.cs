// Stand-in for UnityEngine.CrashReportHandler (Unity engine's crash reporting): keeps the user metadata a
// crash report would carry; nothing is sent anywhere.
using System.Collections.Generic;

namespace UnityEngine.CrashReportHandler
{
    public static class CrashReportHandler
    {
        private static readonly Dictionary<string, string> s_Metadata = new Dictionary<string, string>();

        public static void SetUserMetadata(string key, string value)
        {
            if (value == null) s_Metadata.Remove(key);
            else s_Metadata[key] = value;
        }
    }
}
