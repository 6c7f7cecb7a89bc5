/*
 * Tab button that shows selection by disabling itself. Awake sets the button's normal color to the
 * unselected color and its disabled color to the selected color, so Select, by making the button
 * non-interactable, shows the selected tint and ignores clicks on the current tab. An optional
 * object is shown only while the tab is selected.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TorsaNix.Store
{
    public class StoreTab : MonoBehaviour
    {
        [SerializeField] private Button _button;
        [SerializeField] private Image _ExtensionImage;
        [SerializeField] private Color _selectedColor;
        [SerializeField] private Color _unSelectedColor;
        /// <summary>
        /// Optional; Select and DeSelect skip it when it is not assigned.
        /// </summary>
        [SerializeField] private GameObject ObjectToShowWhenSelected;

        public Button Button => _button;

        public Image ExtensionImage => _ExtensionImage;

        public void Awake()
        {
            ColorBlock cb = _button.colors;
            cb.normalColor = _unSelectedColor;
            cb.disabledColor = _selectedColor;
            _button.colors = cb;
        }

        public void Select()
        {
            if (ObjectToShowWhenSelected != null)
            {
                ObjectToShowWhenSelected.SetActive(true);
            }
            
            _button.interactable = false;
        }

        public void DeSelect()
        {
            if (ObjectToShowWhenSelected != null)
            {
                ObjectToShowWhenSelected.SetActive(false);
            }
            
            _button.interactable = true;
        }
    }
}
