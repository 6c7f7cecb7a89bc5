/*
 * Holds the application's VersionConfig in a static field, so ApplicationVersionNumber is shared
 * by all instances and can be read without one; calling the setter on any instance replaces it.
 */
using LorvaTor.DebugModule;
using UnityEngine;

namespace LorvaTor.VersionModule
{
    public class VersionManager : MonoSingleton<VersionManager>
    {
        [SerializeField]
        public static VersionConfig m_ApplicationVersionNumber;
        public static VersionConfig ApplicationVersionNumber => m_ApplicationVersionNumber;

        public void SetApplicationVersionNumber(VersionConfig aApplicationVersion)
        {
            m_ApplicationVersionNumber = aApplicationVersion;
        }
    }
}
