/*
 * Polls Unity key input every frame for each configured binding and invokes the binding's action
 * when one of its shortcut keys matches a key state the binding listens for. For each binding, key
 * states are checked in enum order, then active shortcuts, then their keys. The first match fires
 * the action and stops, so a binding acts at most once per frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace LorvaTor.InputMapping
{
    public class InputBindingBehaviour : MonoBehaviour
    {
        [Tooltip("Bindings to update.")]
        public List<InputBinding> BindingList = new List<InputBinding>();

        private EKeyState[] m_AllKeyStates;

        /************************************************************************/

        private void Awake()
        {
            // Cached once so Update does not enumerate the enum every frame.
            m_AllKeyStates = Enum.GetValues(typeof(EKeyState)).OfType<EKeyState>().ToArray();
        }

        private void Update()
        {
            foreach (InputBinding binding in BindingList)
            {
                UpdateBinding(binding);
            }
        }

        public void UpdateBinding(InputBinding aInputBinding)
        {
            foreach (EKeyState state in m_AllKeyStates)
            {
                // Keeps only states whose bits are all in TriggerKeyState; a zero-valued state
                // passes this test, but it then has no predicate and is skipped below.
                if ((aInputBinding.TriggerKeyState & state) != state) 
                    continue;

                Func<KeyCode, bool> keyPredicate = GetKeyPredicate(state);
                if (keyPredicate == null)
                    continue;

                foreach (InputShortcut shortcut in aInputBinding.ShortcutList)
                {
                    if (!shortcut.IsActive)
                        continue;

                    foreach (KeyCode key in shortcut.KeyList)
                    {
                        // Returning here means the binding's later states, shortcuts and keys are
                        // not checked this frame.
                        if (TryCallAction(aInputBinding, keyPredicate, key))
                            return;
                    }
                }
            }
        }

        private bool TryCallAction(InputBinding aInputBinding, Func<KeyCode, bool> aPredicate, KeyCode aKey)
        {
            if (aPredicate.Invoke(aKey))
            {
                aInputBinding.Action.Invoke();
                return true;
            }

            return false;
        }

        private Func<KeyCode, bool> GetKeyPredicate(EKeyState aKeyState)
        {
            switch (aKeyState)
            {
                case EKeyState.Down:
                    return Input.GetKeyDown;
                case EKeyState.Hold:
                    return Input.GetKey;
                case EKeyState.Up:
                    return Input.GetKeyUp;
            }

            // Any other state value, including combined flags, gets no predicate.
            return null;
        }
    }
}
