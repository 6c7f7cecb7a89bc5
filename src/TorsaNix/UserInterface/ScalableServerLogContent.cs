/*
 * Builds and tears down the scalable-server log tab in the community hub. LoadDisplayedContent
 * instantiates the skin's prefab for the display mode and gives its controller the server log.
 * DisposeDisplayedContent detaches the log and destroys the instance.
 */
using TorsaNix.Foundation;
using UnityEngine;
using Preferences = TorsaNix.Foundation.Preferences;

namespace TorsaNix.UserInterface
{
    public class ScalableServerLogContent : CommunityHubContent
    {
        private const string _kDebugModuleName = "ScalableServerLogContent";
        
        private ScalableServerLogContentController _controller;
        
        public override CommunityHubContent.Layout                                  DisplayedLayout => CommunityHubContent.Layout.Tab;
        public          ScalableServerLogContentController                          Controller      => _controller;

        public override void LoadDisplayedContent(Preferences.DisplayMode displayMode)
        {
            // A call made while content already exists does nothing, so only one instance is ever
            // created.
            if (_root != null || _controller != null)
            {
                return;
            }

            var skin = CoreApplication.Instance.CommunityHubLauncher.communityHubSkin;

            _root = UnityEngine.Object.Instantiate(skin.scalableServerLogContentPrefabs[displayMode]);
            _controller = _root.GetComponent<ScalableServerLogContentController>();
            if (_controller != null)
            {
                _controller.ScalableServerLog = CoreApplication.Instance.ScalableServerManager.ScalableServerLog;
            }

            // A prefab without the controller component is logged and disposed at once. Both
            // fields end up null, so a later call can try again.
            if (_root == null || _controller == null)
            {
                Utils.GalterixLogger.Debug(_kDebugModuleName, "Incomplete ScalableServerLogContent Prefab");
                DisposeDisplayedContent();
                return;
            }
            
            TabIcons = skin.scalableServerLogContentIcons;
        }
                
        public override void DisposeDisplayedContent()
        {
            if (_controller != null)
            {
                // Clearing the log first lets the controller's setter unbind its callbacks before
                // the object is destroyed.
                _controller.ScalableServerLog = null;
            }
            
            UnityEngine.Object.Destroy(_root);
            _root = null;
            _controller = null;
        }
                
        public override void OnTabSelected()
        {
            _controller.Reload();
        }
    }
}
