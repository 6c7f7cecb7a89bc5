using System;
using UnityEngine;
using UnityEngine.UI;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// One tab of a tab bar: a toggle of the bar's toggle group whose icon shows the on sprite
    /// while selected and the off sprite otherwise.
    /// </summary>
    public class Tab : MonoBehaviour
    {
        [SerializeField] private Toggle _toggle = null;
        [SerializeField] private Image _icon = null;
        [SerializeField] private LayoutElement _layoutElement = null;

        private CommunityHubSkin.TabIcons _tabIcons;

        //! Raised when the player turns the tab on
        public event Action<Tab> DidSelect;

        public bool IsSelected
        {
            get
            {
                return _toggle.isOn;
            }
            set
            {
                _toggle.SetIsOnWithoutNotify(value);
                _UpdateIcon();
            }
        }

        void Awake()
        {
            _toggle.onValueChanged.AddListener(_OnToggleValueChanged);
        }

        /// <summary>
        /// A horizontal bar shares its width between its tabs, a vertical one its height.
        /// </summary>
        public void Setup(CommunityHubSkin.TabIcons tabIcons, ToggleGroup toggleGroup, bool isHorizontal)
        {
            _tabIcons = tabIcons;
            _toggle.group = toggleGroup;
            if (_layoutElement != null)
            {
                _layoutElement.flexibleWidth = isHorizontal ? 1 : -1;
                _layoutElement.flexibleHeight = isHorizontal ? -1 : 1;
            }
            _UpdateIcon();
        }

        private void _OnToggleValueChanged(bool isOn)
        {
            _UpdateIcon();
            if (isOn)
            {
                DidSelect?.Invoke(this);
            }
        }

        private void _UpdateIcon()
        {
            if (_tabIcons != null && _icon != null)
            {
                _icon.sprite = _toggle.isOn ? _tabIcons.spriteOn : _tabIcons.spriteOff;
            }
        }
    }
}
