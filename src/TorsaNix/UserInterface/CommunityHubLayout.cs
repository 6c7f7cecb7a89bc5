using System.Collections.Generic;
using TorsaNix.Foundation;
using UnityEngine;
using Preferences = TorsaNix.Foundation.Preferences;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// The hub's panel: a tab for each content, whose displayed prefab, loaded for the current
    /// display mode, shows while its tab is selected. The panel takes the screen, within the aspect
    /// ratio limits of the display mode (compact on small screens, regular otherwise).
    /// </summary>
    public class CommunityHubLayout : MonoBehaviour
    {
        #region Exposed parameters
        [SerializeField] private TabBar _tabBar = null;
        [SerializeField] private RectTransform _panel = null;
        [SerializeField] private RectTransform _contentContainer = null;

        //! Top or Bottom for the bar of a panel taller than wide, Left or Right for a wider one
        public TabBar.TabAlignment TabBarAlignment = TabBar.TabAlignment.Top | TabBar.TabAlignment.Left;

        //! Limits of the panel's width / height
        public float regularAspectRatioLimitHorizontal = 2f;
        public float regularAspectRatioLimitVertical = 0.5f;
        public float compactAspectRatioLimitHorizontal = 2f;
        public float compactAspectRatioLimitVertical = 0.5f;
        #endregion

        private readonly List<CommunityHubContent> _tabContents = new List<CommunityHubContent>();
        private CommunityHubContent _selectedContent;

        #region Life cycle
        void Awake()
        {
            _tabBar.OnTabBarDidSelectItem += _SelectTab;
        }

        void OnEnable()
        {
            CoreApplication.Instance.Preferences.InterfaceDisplayModeDidChange += _ReloadContents;
        }

        void OnDisable()
        {
            if (CoreApplication.IsQuitting) return;
            CoreApplication.Instance.Preferences.InterfaceDisplayModeDidChange -= _ReloadContents;
        }

        void Update()
        {
            _UpdateLayout();
            _tabBar.UpdateTabs();
        }
        #endregion

        #region Contents
        //! The first content added is the selected one
        public void AddTabContent(CommunityHubContent content)
        {
            _tabContents.Add(content);
            _LoadContent(content);
            _ReloadTabs();
            if (_selectedContent == null)
            {
                SelectTabContent(content);
            }
        }

        //! Removing the selected content selects the first one left
        public void RemoveTabContent(CommunityHubContent content)
        {
            if (!_tabContents.Remove(content))
                return;

            content.DisposeDisplayedContent();
            _ReloadTabs();
            if (_selectedContent == content)
            {
                _selectedContent = null;
                if (_tabContents.Count > 0)
                {
                    SelectTabContent(_tabContents[0]);
                }
            }
            else if (_selectedContent != null)
            {
                _tabBar.SelectedItemTag = _tabContents.IndexOf(_selectedContent);
            }
        }

        public void SelectTabContent(CommunityHubContent content)
        {
            int index = _tabContents.IndexOf(content);
            if (index == -1)
                return;

            _tabBar.SelectedItemTag = index;
            _SelectTab(index);
        }

        //! A tab's tag is its content's index in _tabContents
        private void _SelectTab(int tag)
        {
            _selectedContent = _tabContents[tag];
            foreach (CommunityHubContent content in _tabContents)
            {
                if (content.Root != null)
                {
                    content.Root.SetActive(content == _selectedContent);
                }
            }
            _selectedContent.OnTabSelected();
        }

        private void _LoadContent(CommunityHubContent content)
        {
            content.LoadDisplayedContent(CoreApplication.Instance.Preferences.InterfaceDisplayMode);
            if (content.Root != null)
            {
                content.Root.transform.SetParent(_contentContainer, false);
                content.Root.SetActive(content == _selectedContent);
            }
        }

        //! Each display mode has its own prefabs, so every content is loaded again
        private void _ReloadContents()
        {
            foreach (CommunityHubContent content in _tabContents)
            {
                content.DisposeDisplayedContent();
                _LoadContent(content);
            }
            _ReloadTabs();
            if (_selectedContent != null)
            {
                SelectTabContent(_selectedContent);
            }
        }

        private void _ReloadTabs()
        {
            GameObject tabPrefab = CoreApplication.Instance.CommunityHubLauncher.communityHubSkin.tabPrefab;
            List<TabBarItem> tabBarItems = new List<TabBarItem>();
            for (int i = 0; i < _tabContents.Count; i++)
            {
                GameObject go = Instantiate(tabPrefab);
                Tab tab = go.GetComponent<Tab>();
                tab.Setup(_tabContents[i].TabIcons, _tabBar.toggleGroup, _tabBar.IsHorizontal);
                tabBarItems.Add(new TabBarItem(i, tab, go.transform as RectTransform));
            }
            _tabBar.TabBarItems = tabBarItems;
            _tabBar.UpdateTabs();
        }
        #endregion

        #region Layout
        /// <summary>
        /// The panel keeps the screen's size but for the side that would break the aspect ratio
        /// limits. The bar lies along the top or bottom of a panel taller than wide, and stands on
        /// the left or right of a wider one; the tabs are set up again when it turns.
        /// </summary>
        private void _UpdateLayout()
        {
            bool isCompact = CoreApplication.Instance.Preferences.InterfaceDisplayMode == Preferences.DisplayMode.Small;
            float maxAspectRatio = isCompact ? compactAspectRatioLimitHorizontal : regularAspectRatioLimitHorizontal;
            float minAspectRatio = isCompact ? compactAspectRatioLimitVertical : regularAspectRatioLimitVertical;

            float width = Screen.width;
            float height = Screen.height;
            if (width > height * maxAspectRatio)
                width = height * maxAspectRatio;
            else if (width < height * minAspectRatio)
                height = width / minAspectRatio;
            _panel.sizeDelta = new Vector2(width, height);

            bool isHorizontal = width <= height;
            RectTransform bar = (RectTransform)_tabBar.transform;
            if (isHorizontal)
            {
                float y = (TabBarAlignment & TabBar.TabAlignment.Bottom) != 0 ? 0f : 1f;
                bar.anchorMin = new Vector2(0f, y);
                bar.anchorMax = new Vector2(1f, y);
                bar.pivot = new Vector2(0.5f, y);
            }
            else
            {
                float x = (TabBarAlignment & TabBar.TabAlignment.Right) != 0 ? 1f : 0f;
                bar.anchorMin = new Vector2(x, 0f);
                bar.anchorMax = new Vector2(x, 1f);
                bar.pivot = new Vector2(x, 0.5f);
            }

            if (isHorizontal != _tabBar.IsHorizontal)
            {
                _tabBar.IsHorizontal = isHorizontal;
                _ReloadTabs();
            }
        }
        #endregion
    }
}
