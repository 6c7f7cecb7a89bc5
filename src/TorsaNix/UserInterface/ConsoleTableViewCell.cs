/*
 * Draws one console item as a table row. Setup fills the message and stack labels from the item
 * and picks bubble and text colours by severity from inspector settings, falling back to defaults.
 * ComputePreferredHeight gives a fixed row height for the current interface display mode, which
 * the console controller uses for every row.
 */
using System;

using TorsaNix.Foundation;
using TorsaNix.Foundation.Preferences;
using TorsaNix.Utils;

using UnityEngine;
using UnityEngine.UI;

using TMPro;
using Console = TorsaNix.Foundation.Console;

namespace TorsaNix.UserInterface
{
    public class ConsoleTableViewCell : TableViewCell
    {
        /// <summary>
        /// The item most recently passed to Setup, kept so a reused cell knows what it shows.
        /// </summary>
        public Console.Item Item { get; private set; }
        
        /// <summary>
        /// One inspector entry that maps a severity to the bubble and text colours used for it.
        /// </summary>
        [Serializable]
        public struct ColorSetting
        {
            public GalterixLogger.Severity severity;
            public Color bubbleColor;
            public Color textColor;
        }

        #region Inspector Events

        public void Setup(Console.Item item)
        {
            Item = item;
            // Items with a logger message show "[module] message", with the module in bold; other
            // items fall back to the complete log string.
            if (String.IsNullOrEmpty(Item.GalterixLoggerMessage))
            {
                _messageLabel.text = Item.CompleteLogString;
            }
            else
            {
                _messageLabel.text = "<b>[" + Item.GalterixLoggerModule + "]</b> " + Item.GalterixLoggerMessage;
            }

            _stackLabel.text = Item.TopOfStackTrace;

            Color bubbleColor = _defaultBubbleColor;
            Color textColor = _defaultTextColor;
            // The loop does not stop at the first match, so the last matching entry wins. With two
            // Warning entries, the second one's colours are used. With no match, the defaults
            // stay.
            foreach (ColorSetting colorSetting in _bubbleColorSettings)
            {
                if (colorSetting.severity == item.Severity)
                {
                    bubbleColor = colorSetting.bubbleColor;
                    textColor = colorSetting.textColor;
                }
            }

            _bubble.color       = bubbleColor;
            _messageLabel.color = textColor;
            _stackLabel.color   = textColor;
        }

        /// <summary>
        /// Ignores the cell's content, so every row of a given display mode has the same height. An
        /// unlisted mode gets the regular height.
        /// </summary>
        public float ComputePreferredHeight()
        {
            switch (CoreApplication.Instance.Preferences.InterfaceDisplayMode)
            {
                case DisplayMode.Small:
                    return _smallDisplayModeHeight;
                case DisplayMode.Regular:
                    return _regularDisplayModeHeight;
                case DisplayMode.Big:
                    return _bigDisplayModeHeight;
                default:
                    return _regularDisplayModeHeight;
            }
        }

        #endregion
        
        #region Attributes

        [SerializeField] private Image _bubble;
        
        [Space]
        [SerializeField] private TextMeshProUGUI _messageLabel;
        [SerializeField] private TextMeshProUGUI _stackLabel;

        [Space]
        [SerializeField] private Color _defaultBubbleColor;
        [SerializeField] private Color _defaultTextColor;

        [Header("Responsive")]
        [SerializeField] private float _smallDisplayModeHeight;
        [SerializeField] private float _regularDisplayModeHeight;
        [SerializeField] private float _bigDisplayModeHeight;

        [SerializeField] private ColorSetting[] _bubbleColorSettings;

        #endregion
    }
}
