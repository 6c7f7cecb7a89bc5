/*
 * Shows a version string in a text field and keeps it current. SetVersion subscribes to the
 * config's change event, and each change rewrites the text from GetVersionStr.
 */
using TMPro;
using UnityEngine;

namespace LorvaTor.VersionModule
{
    public class VersionScreen : MonoBehaviour
    {
        public TextMeshProUGUI VersionText;

        private VersionConfig m_Version;

        public void SetVersion(VersionConfig aVersion)
        {
            if(aVersion == null)
            {
                return;
            }

            OnVersionChanged(aVersion);
        }

        public void SetVersionText(string aVersionStr)
        {
            VersionText.text = aVersionStr;
        }

        private void OnVersionChanged(VersionConfig aNewVersion)
        {
            if(m_Version != null)
            {
                // Dropping the previous subscription first keeps only one subscription at a time.
                // When the event calls back with the same config, the handler removes itself and
                // adds itself again.
                m_Version.OnVersionChanged -= OnVersionChanged;
            }

            m_Version = aNewVersion;
            m_Version.OnVersionChanged += OnVersionChanged;

            SetVersionText(m_Version.GetVersionStr());
        }
    }
}
