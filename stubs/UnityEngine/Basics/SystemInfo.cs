// Stand-in for UnityEngine.SystemInfo (Unity engine): facts about the machine, read from the runtime.
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
    }
}
