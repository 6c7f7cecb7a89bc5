/*
 * Asset holding a set of keys and an on/off switch that InputBindingBehaviour reads every frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor.InputMapping
{
    [Serializable]
    public class InputShortcut : ScriptableObject, IDrawableScriptableObject
    {
        public bool                 IsActive = true;
        public List<KeyCode>        KeyList;

        /************************************************************************/

        private void OnEnable()
        {
            // Resets to active whenever the asset is enabled, so a disable set at runtime does not
            // carry over to a fresh load.
            IsActive = true;
        }

    }
}
