/*
 * Builds the game-setup editor tab for the community hub. LoadDisplayedContent instantiates the
 * skin's prefab for the requested display mode, takes its GameSetupEditorContentController and
 * sets the tab icons. DisposeDisplayedContent destroys that instance and nulls both references,
 * which is what lets a later LoadDisplayedContent run again.
 */
using TorsaNix.Foundation;
using TorsaNix.Foundation.Preferences;
using TorsaNix.UserInterface;

namespace TorsaNix.UserInterface
{
    public class GameSetupEditorContent : CommunityHubContent
    {
        private const string _kDebugModuleName = "GameSetupEditorContent";

        private GameSetupEditorContentController _controller;

        public override Layout DisplayedLayout => Layout.Tab;
        public GameSetupEditorContentController Controller => _controller;

        public override void LoadDisplayedContent(DisplayMode displayMode)
        {
            // Loading is a no-op while either reference is still set, so switching display mode
            // needs DisposeDisplayedContent first.
            if (_root != null || _controller != null)
                return;
            
            CommunityHubSkin skin = CoreApplication.Instance.CommunityHubLauncher.communityHubSkin;
            _root = UnityEngine.Object.Instantiate(skin.gameSetupEditorContentPrefabs[displayMode]);
            _controller = _root.GetComponent<GameSetupEditorContentController>();
            
            // A prefab without the controller component is logged and torn down here, leaving
            // _root and _controller null and TabIcons untouched.
            if ((_root == null) || (_controller == null))
            {
                TorsaNix.Utils.SyroMex.Debug(_kDebugModuleName, "Incomplete GameSetupEditorContent Prefab", null);
                DisposeDisplayedContent();
                return;
            }
            
            TabIcons = skin.gameSetupEditorContentIcons;
        }

        public override void DisposeDisplayedContent()
        {
            // Clearing both fields is what re-enables the guard at the top of
            // LoadDisplayedContent.
            UnityEngine.Object.Destroy(_root);
            _root = null;
            _controller = null;
        }
    }
}
