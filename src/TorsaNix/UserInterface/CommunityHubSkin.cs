using System;
using TorsaNix.Foundation.Preferences;
using UnityEngine;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// Prefabs and tab icons of the community hub's contents, a prefab for each display mode.
    /// </summary>
    [CreateAssetMenu(menuName = "Nordadex.net/CommunityHubSkin")]
    public class CommunityHubSkin : ScriptableObject
    {
        [Serializable]
        public class TabIcons
        {
            public Sprite spriteOn;
            public Sprite spriteOff;
        }

        //! A prefab per display mode; an unknown mode takes the regular one
        [Serializable]
        public class Prefabs
        {
            public GameObject small;
            public GameObject regular;
            public GameObject big;

            public GameObject this[DisplayMode displayMode]
            {
                get
                {
                    switch (displayMode)
                    {
                        case DisplayMode.Small: return small;
                        case DisplayMode.Big: return big;
                        default: return regular;
                    }
                }
            }
        }

        //! The hub's panel, with its CommunityHubLayout, and the tab its bar shows for each content
        public GameObject communityHubLayoutPrefab;
        public GameObject tabPrefab;
        public Prefabs consoleContentPrefabs;
        public TabIcons consoleContentIcons;
        public Prefabs onlineCommandRoomContentPrefabs;
        public TabIcons onlineCommandRoomContentIcons;
        public Prefabs scalableServerLogContentPrefabs;
        public TabIcons scalableServerLogContentIcons;
        public Prefabs analyticsLogContentPrefabs;
        public TabIcons analyticsLogContentIcons;
        public Prefabs applicationToolsContentPrefabs;
        public TabIcons applicationToolsContentIcons;
        public Prefabs gameSetupEditorContentPrefabs;
        public TabIcons gameSetupEditorContentIcons;
        public Prefabs inGameHackerContentPrefabs;
        public TabIcons inGameHackerContentIcons;
        public Prefabs chatContentPrefabs;
        public TabIcons chatContentIcons;
    }
}
