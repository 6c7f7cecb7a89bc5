/*
 * Applies per-display-mode LayoutElement settings to the LayoutElement on this GameObject. While
 * enabled, it listens to the preferences' display-mode change event and also reapplies on enable,
 * so the layout matches a mode change made while it was disabled. Each application picks the entry
 * for the current mode, falls back to the Unknown entry, and copies every field across.
 */
using TorsaNix.Foundation;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using Preferences = TorsaNix.Foundation.Preferences;

namespace TorsaNix.UserInterface
{

    public class LayoutElementModifier : MonoBehaviour
    {
        private const string
            _documentation = "Allow you to specify <b>LayoutElement</b> parameters according to the current display mode (small, regular, big).";

        
        #region Exposed parameters

        [System.Serializable]
        public class DisplayModeToLayoutElement
        {
            public Preferences.DisplayMode displayMode;
            public bool ignoreLayout;
            /// <summary>
            /// A default of -1 follows Unity's LayoutElement convention: a negative size or
            /// flexible value means the property is unset, and the layout system ignores it.
            /// </summary>
            public float minWidth = -1;
            public float minHeight = -1;
            public float preferredWidth = -1;
            public float preferredHeight = -1;
            public float flexibleWidth = -1;
            public float flexibleHeight = -1;
            public int layoutPriority = 1;
        }
        
        /// <summary>
        /// Needs at most one entry per display mode, plus one Unknown entry if any mode is left
        /// out; otherwise _Display throws.
        /// </summary>
        public List<DisplayModeToLayoutElement> displayModeToLayoutElementParameters = new List<DisplayModeToLayoutElement>();

        #endregion
        
        private LayoutElement _layoutElement = null;
        

        void Awake()
        {
            _layoutElement = GetComponent<LayoutElement>();
        }

        void OnEnable()
        {
            CoreApplication.Instance.Preferences.InterfaceDisplayModeDidChange += _Display;
            _Display();
        }

        void OnDisable()
        {
            // While the application is quitting, unsubscribing is skipped so
            // CoreApplication.Instance is not touched.
            if(CoreApplication.IsQuitting) return;
            CoreApplication.Instance.Preferences.InterfaceDisplayModeDidChange -= _Display;
        }

        private void _Display()
        {
            Preferences.DisplayMode currentDisplayMode 
                = CoreApplication.Instance.Preferences.InterfaceDisplayMode;

            // For example, if the mode is Big and there are entries only for Small and Unknown,
            // the Unknown entry is used.
            if (!displayModeToLayoutElementParameters.Any(x => x.displayMode == currentDisplayMode))
                currentDisplayMode = Preferences.DisplayMode.Unknown;
            
            // Single throws InvalidOperationException when no entry or several entries share the
            // chosen mode.
            DisplayModeToLayoutElement layoutElement =
                displayModeToLayoutElementParameters.Single(x => x.displayMode == currentDisplayMode);


            _layoutElement.ignoreLayout = layoutElement.ignoreLayout;
            _layoutElement.minWidth = layoutElement.minWidth;
            _layoutElement.minHeight = layoutElement.minHeight;
            _layoutElement.preferredWidth = layoutElement.preferredWidth;
            _layoutElement.preferredHeight = layoutElement.preferredHeight;
            _layoutElement.flexibleWidth = layoutElement.flexibleWidth;
            _layoutElement.flexibleHeight = layoutElement.flexibleHeight;
            _layoutElement.layoutPriority = layoutElement.layoutPriority;
        }
    }
}
