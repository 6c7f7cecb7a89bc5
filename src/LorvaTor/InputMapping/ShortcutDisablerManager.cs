/*
 * Single registry that decides whether each shortcut is active by tracking which disablers
 * currently hold it. Start builds one empty holder list per shortcut from ShortcutList.
 * DisableShortcut adds a holder and deactivates the shortcut; RevertDisableShortcut removes the
 * holder and reactivates the shortcut once none remain. Shortcuts that are not in the list are
 * refused with a warning.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor.InputMapping
{
    public class ShortcutDisablerManager : MonoSingleton<ShortcutDisablerManager>
    {
        [SerializeField]
        [Tooltip("The list of all shortcuts.")]
        public InputShortcutList ShortcutList;

        /// <summary>
        /// Maps each registered shortcut to the disablers holding it; a non-empty list means the
        /// shortcut was set inactive.
        /// </summary>
        private readonly Dictionary<InputShortcut, List<ShortcutsDisabler>>  m_ShortcutDisablersStatusDictionary = new Dictionary<InputShortcut, List<ShortcutsDisabler>>();

        /************************************************************************/

        private void Start()
        {
            InitDictionary();
        }

        public void InitDictionary()
        {
            // Calling this again drops every recorded holder but leaves IsActive on the shortcuts
            // unchanged.
            m_ShortcutDisablersStatusDictionary.Clear();

            if (ShortcutList == null)
                return;

            foreach (InputShortcut shortcut in ShortcutList)
            {
                // Dictionary.Add throws if ShortcutList contains the same shortcut twice.
                m_ShortcutDisablersStatusDictionary.Add(shortcut, new List<ShortcutsDisabler>());
            }
        }

        public void DisableShortcut(InputShortcut aShortcutToDisable, ShortcutsDisabler aDisabler)
        {
            if (!m_ShortcutDisablersStatusDictionary.ContainsKey(aShortcutToDisable))
            {
                Debug.LogWarningFormat("DisableShortcut aborted: trying to disable an unreferenced shortcut: {0}", aShortcutToDisable.name);
                return;
            }
            
            List<ShortcutsDisabler> disablers = m_ShortcutDisablersStatusDictionary[aShortcutToDisable];

            // A disabler counts only once, so one revert undoes any number of repeated disables
            // from it.
            if (disablers.Contains(aDisabler))
                return;

            disablers.Add(aDisabler);
            aShortcutToDisable.IsActive = false;
        }

        public void RevertDisableShortcut(InputShortcut aShortcutToDisable, ShortcutsDisabler aDisabler)
        {
            if (!m_ShortcutDisablersStatusDictionary.ContainsKey(aShortcutToDisable))
            {
                Debug.LogWarningFormat("EnableShortcut aborted: trying to enable an unreferenced shortcut: {0}", aShortcutToDisable.name);
                return;
            }
            
            List<ShortcutsDisabler> disablers = m_ShortcutDisablersStatusDictionary[aShortcutToDisable];

            if (!disablers.Contains(aDisabler))
                return;

            disablers.Remove(aDisabler);

            // If disablers X and Y both hold a shortcut, X reverting leaves it inactive; the
            // shortcut becomes active again only when Y reverts too.
            if (disablers.Count == 0)
                aShortcutToDisable.IsActive = true;
        }
    }
}
