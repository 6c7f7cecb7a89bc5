using System;
using TMPro;
using TorsaNix.Foundation;
using UnityEngine;
using Preferences = TorsaNix.Foundation.Preferences;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// Gives the label it sits on a font size for each display mode (small, regular, big), applied
    /// when enabled and whenever the display mode changes. An unknown mode takes the regular size.
    /// </summary>
    [RequireComponent(typeof(TMP_Text))]
    public class ResponsiveFont : MonoBehaviour
    {
        [SerializeField] private float _smallFontSize = 24f;
        [SerializeField] private float _regularFontSize = 30f;
        [SerializeField] private float _bigFontSize = 36f;

        //! Raised after the label's font size was changed
        public event Action OnFontIsResized;

        private TMP_Text _label;

        public float FontSizeForDisplayMode(Preferences.DisplayMode displayMode)
        {
            switch (displayMode)
            {
                case Preferences.DisplayMode.Small:
                    return _smallFontSize;
                case Preferences.DisplayMode.Big:
                    return _bigFontSize;
                default:
                    return _regularFontSize;
            }
        }

        void OnEnable()
        {
            CoreApplication.Instance.Preferences.InterfaceDisplayModeDidChange += _Resize;
            _Resize();
        }

        void OnDisable()
        {
            if (CoreApplication.IsQuitting) return;
            CoreApplication.Instance.Preferences.InterfaceDisplayModeDidChange -= _Resize;
        }

        private void _Resize()
        {
            if (_label == null)
            {
                _label = GetComponent<TMP_Text>();
            }

            float fontSize = FontSizeForDisplayMode(CoreApplication.Instance.Preferences.InterfaceDisplayMode);
            if (_label.fontSize != fontSize)
            {
                _label.fontSize = fontSize;
                OnFontIsResized?.Invoke();
            }
        }
    }
}
