/*
 * Stores a four-part version (major, minor, patch, code) as an asset and notifies subscribers
 * through OnVersionChanged whenever a setter changes a part. Values come either from
 * SetFromString, which parses a dotted string, or from the individual setters and increments. The
 * Get...Str methods format the version for display, optionally with the build configuration or
 * server environment appended.
 */
using System;
using System.IO;
using TorsaNix.Foundation;
using LorvaTor.EltaVio;
using UnityEngine;

namespace LorvaTor.VersionModule
{
    [CreateAssetMenu()]
    public class VersionConfig : ScriptableObject
    {
        [Serializable]
        public struct Version
        {
            public int MajorVersion;
            public int MinorVersion;
            public int PatchVersion;
            public int CodeVersion;
        }

        /// <summary>
        /// Plain delegate field: a handler added with += stays until it is removed, and
        /// VersionScreen relies on this to refresh its text.
        /// </summary>
        public Action<VersionConfig> OnVersionChanged;

        [SerializeField]
        private Version _Version;

        public void OnVersionChangedTrigger()
        {
            if(OnVersionChanged != null)
            {
                OnVersionChanged(this);
            }
        }

        public Version CurrentVersion {
            get { return _Version; }
        }

        public int MajorVersion {
            get { return _Version.MajorVersion; }
        }

        public int MinorVersion {
            get { return _Version.MinorVersion; }
        }

        public int PatchVersion {
            get { return _Version.PatchVersion; }
        }

        public int CodeVersion {
            get { return _Version.CodeVersion; }
        }

        public void SetFromString(string aVersionStr)
        {
            string[] versionNumbers = aVersionStr.Split('.', '\n');

            // Parsing writes the fields directly, so unlike the setters it raises no
            // OnVersionChanged.
            if(versionNumbers.Length > 0)
            {
                int versionNumber;
            
                // A part that fails to parse, such as "3b", becomes 0 because TryParse sets its
                // out value to 0 on failure.
                int.TryParse(versionNumbers[0], out versionNumber);
                _Version.MajorVersion = versionNumber;

                if(versionNumbers.Length > 1)
                {
                    int.TryParse(versionNumbers[1], out versionNumber);
                    _Version.MinorVersion = versionNumber;
                }

                if(versionNumbers.Length > 2)
                {
                    int.TryParse(versionNumbers[2], out versionNumber);
                    _Version.PatchVersion = versionNumber;
                }

                if(versionNumbers.Length > 3)
                {
                    int.TryParse(versionNumbers[3], out versionNumber);
                    _Version.CodeVersion = versionNumber;
                }
            }
        }

        private static string ReadVersionNumberFromFile(string plateform)
        {
            string result = "";
            // Uses the first line of VersionNumber.txt under the persistent data path that
            // contains the platform text and drops its first plateform.Length characters. For
            // platform "iOS" and line "iOS1.2.3", it returns "1.2.3". Returns an empty string when
            // there is no file or no matching line.
            if(File.Exists(Application.persistentDataPath + "/VersionNumber.txt"))
            {
                foreach(string line in File.ReadAllLines(Application.persistentDataPath + "/VersionNumber.txt"))
                {
                    if(line.Contains(plateform))
                    {
                        result = line.Substring(plateform.Length);
                        return result;
                    }
                }
            }
            return result;
        }

        public void SetMajorVersion(int aNewMajorVersionValue)
        {
            // Only a real change raises the event, so setting the same value does nothing.
            if(MajorVersion != aNewMajorVersionValue)
            {
                _Version.MajorVersion = aNewMajorVersionValue;
                OnVersionChangedTrigger();
            }
        }

        public void SetMinorVersion(int aNewMinorVersionValue)
        {
            if(MinorVersion != aNewMinorVersionValue)
            {
                _Version.MinorVersion = aNewMinorVersionValue;
                OnVersionChangedTrigger();
            }
        }

        public void SetPatchVersion(int aNewPatchVersionValue)
        {
            if(PatchVersion != aNewPatchVersionValue)
            {
                _Version.PatchVersion = aNewPatchVersionValue;
                OnVersionChangedTrigger();
            }
        }

        public void SetCodeVersion(int aNewCodeVersionValue)
        {
            if(CodeVersion != aNewCodeVersionValue)
            {
                _Version.CodeVersion = aNewCodeVersionValue;
                OnVersionChangedTrigger();
            }
        }

        public void IncrementMajorVersion()
        {
            // Increments go through the setters, so each one raises OnVersionChanged.
            SetMajorVersion(MajorVersion + 1);
        }

        public void IncrementMinorVersion()
        {
            SetMinorVersion(MinorVersion + 1);
        }

        public void IncrementPatchVersion()
        {
            SetPatchVersion(PatchVersion + 1);
        }

        public string GetVersionStr()
        {
            // The minor part is shown after integer division by 1000: major 1, minor 12034 and
            // patch 5 give "1.12.5".
            return $"{MajorVersion}.{(MinorVersion / 1000)}.{PatchVersion}";
        }

        public string GetVersionStrWithConfiguration()
        {
            string currentConfiguration = TerraformingMarsApplicationDelegate.Instance.Configuration.displayedName;
            return string.IsNullOrEmpty(currentConfiguration) ? GetVersionStr() : $"{GetVersionStr()}.{CodeVersion}-{currentConfiguration}";
        }

        public string GetVersionStrWithNetwork()
        {
            var environment = CoreApplication.Instance.NetworkParameters.ScalableServerEnvironment;
            // Appends the code part, the server environment and a trailing asterisk.
            return $"{GetVersionStr()}.{CodeVersion}-{environment}*";
        }
    }
}
