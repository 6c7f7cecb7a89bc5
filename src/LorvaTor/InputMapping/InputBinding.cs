using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace LorvaTor.InputMapping
{
    /// <summary>
    /// State of a key
    /// </summary>
    [Flags]
    public enum EKeyState
    {
        /// <summary>
        /// Each state has its own bit, so Down | Up = 5 means press and release.
        /// </summary>
        Down = 1 << 0,
        Hold = 1 << 1,
        Up = 1 << 2,
    }

    /// <summary>
    /// Binding of input shortcuts to an action
    /// </summary>
    [Serializable]
    public struct InputBinding
    {
        [Tooltip("Keys that trigger the Action.")]
        public List<InputShortcut> ShortcutList;

        /// <summary>
        /// May hold several states at once, e.g. Down | Hold = 3.
        /// </summary>
        [BitMask]
        [Tooltip("The key state checked to trigger the Action.")]
        public EKeyState TriggerKeyState;

        [Tooltip("Action to bind to an input.")]
        public UnityEvent Action;
    }
}
