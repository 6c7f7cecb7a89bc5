/*
 * Builds the in-game hacker tab for the community hub. It follows the same load and dispose cycle
 * as the game-setup editor content: instantiate the skin's prefab for the display mode, take its
 * InGameHackerContentController, then set the tab icons. DisposeDisplayedContent destroys the
 * instance and clears both references so the tab can load again.
 */
using TorsaNix.Foundation;
using TorsaNix.Foundation.Preferences;
using TorsaNix.UserInterface;

namespace TorsaNix.UserInterface
{
    public class InGameHackerContent : CommunityHubContent
    {
        private const string _kDebugModuleName = "ApplicationToolsContent";

        private InGameHackerContentController _controller;

        public override Layout DisplayedLayout => Layout.Tab;
        public InGameHackerContentController Controller => _controller;

        public override void LoadDisplayedContent(DisplayMode displayMode)
        {
            // While either reference is set, loading is skipped; DisposeDisplayedContent has to
            // run before a reload.
            if (_root != null || _controller != null)
                return;
            
            CommunityHubSkin skin = CoreApplication.Instance.CommunityHubLauncher.communityHubSkin;
            _root = UnityEngine.Object.Instantiate(skin.inGameHackerContentPrefabs[displayMode]);
            _controller = _root.GetComponent<InGameHackerContentController>();
            
            // A prefab without the controller is logged under this class's module name and
            // disposed, leaving both fields null.
            if ((_root == null) || (_controller == null))
            {
                TorsaNix.Utils.SyroMex.Debug(_kDebugModuleName, "Incomplete InGameHackerContent Prefab", null);
                DisposeDisplayedContent();
                return;
            }
            
            TabIcons = skin.inGameHackerContentIcons;
        }

        public override void DisposeDisplayedContent()
        {
            UnityEngine.Object.Destroy(_root);
            _root = null;
            _controller = null;
        }
    }
}
