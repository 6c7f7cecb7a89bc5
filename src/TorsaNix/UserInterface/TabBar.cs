using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// Bar of tabs, one per TabBarItem, in the items' order. Selecting a tab raises
    /// OnTabBarDidSelectItem with its item's tag; setting SelectedItemTag selects without raising it.
    /// </summary>
    public class TabBar : MonoBehaviour
    {
        //! Where the bar sits: Top or Bottom for a horizontal bar, Left or Right for a vertical one
        [Flags]
        public enum TabAlignment
        {
            Top     = 1 << 0,
            Bottom  = 1 << 1,
            Left    = 1 << 2,
            Right   = 1 << 3,
        }

        [SerializeField] private ToggleGroup _toggleGroup = null;
        [SerializeField] private RectTransform _tabsContainer = null;
        [SerializeField] private bool _isHorizontal = true;

        public ToggleGroup toggleGroup => _toggleGroup;

        public bool IsHorizontal
        {
            get { return _isHorizontal; }
            set { _isHorizontal = value; }
        }

        public event Action<int> OnTabBarDidSelectItem;

        private List<TabBarItem> _tabBarItems = new List<TabBarItem>();
        private bool _needsToUpdateTabs = false;

        /// <summary>
        /// The tabs of the former items that the new list no longer holds are destroyed; the new
        /// ones are placed by the next UpdateTabs.
        /// </summary>
        public List<TabBarItem> TabBarItems
        {
            get
            {
                return _tabBarItems;
            }
            set
            {
                foreach (TabBarItem item in _tabBarItems)
                {
                    if (item.tab != null && !value.Any(newItem => newItem.tab == item.tab))
                    {
                        item.tab.DidSelect -= _OnTabDidSelect;
                        Destroy(item.tab.gameObject);
                    }
                }
                _tabBarItems = value;
                _needsToUpdateTabs = true;
            }
        }

        private int _selectedItemTag = -1;
        public int SelectedItemTag
        {
            get
            {
                return _selectedItemTag;
            }
            set
            {
                _selectedItemTag = value;
                // The selected one first, so that a toggle group never sees all its toggles off
                foreach (TabBarItem item in _tabBarItems.Where(item => item.tag == value))
                {
                    item.tab.IsSelected = true;
                }
                foreach (TabBarItem item in _tabBarItems.Where(item => item.tag != value))
                {
                    item.tab.IsSelected = false;
                }
            }
        }

        //! Places the tabs in the bar once the items changed; called every frame, it does nothing otherwise
        public void UpdateTabs()
        {
            if (!_needsToUpdateTabs)
                return;
            _needsToUpdateTabs = false;

            for (int i = 0; i < _tabBarItems.Count; i++)
            {
                TabBarItem item = _tabBarItems[i];
                item.transform.SetParent(_tabsContainer, false);
                item.transform.SetSiblingIndex(i);
                item.tab.DidSelect -= _OnTabDidSelect;
                item.tab.DidSelect += _OnTabDidSelect;
            }
            SelectedItemTag = _selectedItemTag;
        }

        private void _OnTabDidSelect(Tab tab)
        {
            int tag = _tabBarItems.First(item => item.tab == tab).tag;
            if (tag == _selectedItemTag)
                return;

            _selectedItemTag = tag;
            OnTabBarDidSelectItem?.Invoke(tag);
        }
    }
}
