/*
 * Component that turns off every shortcut in the manager's list except the ones it is told to
 * keep, and turns them back on when it is disabled or destroyed. It records the shortcuts it
 * disabled, so the revert touches exactly those. The record also serves as the on/off marker: null
 * means nothing is held.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace LorvaTor.InputMapping
{
    public class ShortcutsDisabler : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("If this flag is on, shortcuts will be disabled as long as this script is enabled.")]
        private bool m_DoDisableOnEnable;
        
        [SerializeField]
        [Tooltip("The list of all shortcuts to keep enabled.")]
        private List<InputShortcut> m_EnabledShortcutList;
        /// <summary>
        /// Null while this disabler holds nothing; DisableShortcuts sets it and
        /// RevertDisableShortcuts clears it.
        /// </summary>
        private IEnumerable<InputShortcut>  m_DisabledShortcuts;

        /************************************************************************/

        private void OnEnable()
        {
            if (m_DoDisableOnEnable)
            {
                DisableShortcuts();
            }
        }
        
        private void OnDisable()
        {
            RevertDisableShortcuts();
        }

        /// <summary>
        /// OnDisable normally runs first and clears the record, which makes this call a no-op.
        /// </summary>
        private void OnDestroy()
        {
            RevertDisableShortcuts();
        }

        /// <summary>
        /// Disable Shortcut list.
        /// </summary>
        public void DisableShortcuts()
        {
            // A second call while shortcuts are already held does nothing, so the held set stays
            // fixed until it is reverted.
            if (m_DisabledShortcuts != null)
                return;

            ShortcutDisablerManager disablerManager = ShortcutDisablerManager.Instance;
            // Except is lazy, so its result is stored as a list. RevertDisableShortcuts reverts
            // exactly these shortcuts, even if either list changes in between. It also drops
            // duplicates.
            m_DisabledShortcuts = disablerManager.ShortcutList.Except(m_EnabledShortcutList).ToList();
            
            foreach (InputShortcut shortcut in m_DisabledShortcuts)
            {
                disablerManager.DisableShortcut(shortcut, this);
            }
        }
        
        /// <summary>
        /// Revert Disable on Shortcut list.
        /// </summary>
        public void RevertDisableShortcuts()
        {
            if (m_DisabledShortcuts == null)
                return;

            foreach (InputShortcut shortcut in m_DisabledShortcuts)
            {
                MonoSingleton<ShortcutDisablerManager>.Instance.RevertDisableShortcut(shortcut, this);
            }

            m_DisabledShortcuts = null;
        }
    }
}
