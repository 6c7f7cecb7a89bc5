/*
 * Loads the console tab of the community hub, and a tab selection refreshes it.
 * LoadDisplayedContent instantiates the skin's console prefab for the requested display mode,
 * takes its ConsoleContentController and hands it the application's console.
 * DisposeDisplayedContent reverses this. OnTabSelected reloads the controller.
 */
#pragma warning disable 0219


using TorsaNix.Foundation;
using TorsaNix.Foundation.Preferences;
using TorsaNix.Utils;

using UnityEngine;

namespace TorsaNix.UserInterface
{
    public class ConsoleContent : CommunityHubContent
    {

        #region CONTENT

        public override Layout DisplayedLayout
        {
            get { return Layout.Tab; }
        }

        #endregion
        
        #region Loading

        public override void LoadDisplayedContent(DisplayMode displayMode)
        {
            // A second load while content exists does nothing, so the prefab is instantiated at
            // most once until DisposeDisplayedContent clears both references.
            if (_root != null || _controller != null)
                return;

            CommunityHubSkin skin = CoreApplication.Instance.CommunityHubLauncher.communityHubSkin;


            // The skin keeps one console prefab per display mode, looked up here by the mode
            // passed in.
            _root = Object.Instantiate(skin.consoleContentPrefabs[displayMode]);
            _controller = _root.GetComponent<ConsoleContentController>();

            // Assigning Console binds the controller's callbacks to the application console and,
            // if the controller is active, recomputes its counts.
            _controller.Console = CoreApplication.Instance.CoreApplicationDelegate.Console;

            if (_root == null || _controller == null)
            {
                GalterixLogger.Debug(_kDebugModuleName, "Incomplete ConsoleContentContent Prefab", null);
                DisposeDisplayedContent();
                return;
            }

            // The icons are set only after a complete prefab has been loaded.
            TabIcons = skin.consoleContentIcons;
        }

        public override void DisposeDisplayedContent()
        {
            // Clearing Console first unbinds the controller's callbacks from the console before
            // the object that owns them is destroyed.
            _controller.Console = null;
            
            Object.Destroy(_root);
            _root = null;
            _controller = null;
        }

        public override void OnTabSelected()
        {
            // The controller ignores console events while inactive, so this reload brings in items
            // logged while another tab was shown.
            _controller.Reload();
        }

        #endregion
        
        #region Attributes

        private const string _kDebugModuleName = "ConsoleContent";

        private ConsoleContentController _controller;

        #endregion

        #region Getters / Setters

        /// <summary>
        /// Exposes the controller of the loaded prefab; it is null before loading and after
        /// disposal.
        /// </summary>
        public ConsoleContentController Controller
        {
            get { return _controller; }
        }

        #endregion

    }
}
