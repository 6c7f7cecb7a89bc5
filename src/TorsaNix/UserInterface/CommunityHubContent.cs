using TorsaNix.Foundation.Preferences;
using UnityEngine;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// A content of the community hub: it instantiates its displayed prefab for the display mode
    /// under _root, sets the icons of its tab, and destroys the prefab again when disposed.
    /// </summary>
    public abstract class CommunityHubContent
    {
        public enum Layout
        {
            Tab
        }

        protected GameObject _root;

        public abstract Layout DisplayedLayout { get; }
        public CommunityHubSkin.TabIcons TabIcons { get; protected set; }
        public GameObject Root => _root;

        public abstract void LoadDisplayedContent(DisplayMode displayMode);
        public abstract void DisposeDisplayedContent();

        //! Called when its tab becomes the selected one
        public virtual void OnTabSelected()
        {
        }
    }
}
