/*
 * Renders one server log entry as a tinted bubble. Setup copies the item's name, number and
 * summary into labels and picks the bubble color by severity. Update rewrites the packet label
 * every frame from Item. ComputePreferredHeight lets the data source size a row from the prefab
 * before any cell exists.
 */
using TorsaNix.Foundation;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TorsaNix.UserInterface
{
    public class ScalableServerLogTableViewCell : TableViewCell
    {
        [System.Serializable]
        public struct ColorSetting
        {
            public GalterixLogger.Severity severity;
            public Color color;
        }
        
        [SerializeField] private Image _bubble;
        [Space(20)]
        [SerializeField] private TextMeshProUGUI _requestNameLabel;
        [SerializeField] private TextMeshProUGUI _packetIdLabel;
        [SerializeField] private TextMeshProUGUI _summaryLabel;
        [Space(20)]
        [SerializeField] private RectTransform _header;
        [SerializeField] private RectTransform _footer;
        [Space(20)]
        [SerializeField] private Color _defaultBubbleColor;
        [SerializeField] private ColorSetting[] _bubbleColorSettings;

        public ResponsiveFont ResponsiveFont
        {
            get
            {
                // Looked up lazily and cached. If the summary label has no ResponsiveFont, the
                // lookup repeats on each access.
                if (_responsiveFont == null)
                {
                    _responsiveFont = _summaryLabel.GetComponent<ResponsiveFont>();
                }

                return _responsiveFont;
            }
        }

        private ResponsiveFont _responsiveFont;

        public ScalableServerLog.Item Item { get; private set; }
        
        public void Setup( ScalableServerLog.Item item)
        {
            Item = item;
            
            _requestNameLabel.text = $"{Item.RequestName} ({Item.RequestNumber})";
            _summaryLabel.text = Item.Summary;

            var color = _defaultBubbleColor;
            // The loop has no break, so when several settings share a severity the last one wins.
            // With no match, _defaultBubbleColor is kept.
            foreach (var setting in _bubbleColorSettings)
            {
                if (setting.severity == item.Severity)
                {
                    color = setting.color;
                }
            }

            _bubble.color = color;
        }

        private void Update()
        {
            // Prefixes (->) for requests still to be sent and (...) for requests being sent. Other
            // types show only the packet id, for example #42.
            switch (Item.Type)
            {
                case ScalableServerLog.Item.ItemType.RequestToBeSent:
                    _packetIdLabel.text = $"(->) #{Item.PacketId}";
                    break;
                    
                case ScalableServerLog.Item.ItemType.RequestBeingSent:
                    _packetIdLabel.text = $"(...) #{Item.PacketId}";
                    break;
                
                default:
                    _packetIdLabel.text = $"#{Item.PacketId}";
                    break;
            }
        }
        
        public float ComputePreferredHeight( string text, float width)
        {
            float texHeight = 0;
            
            if (!string.IsNullOrEmpty(text))
            {
                var responsiveFont = ResponsiveFont;
                if (responsiveFont != null)
                {
                    // The font size is set for the current interface display mode before
                    // measuring, so the height matches how the label renders.
                    _summaryLabel.fontSize = responsiveFont.FontSizeForDisplayMode(CoreApplication.Instance.Preferences.InterfaceDisplayMode);
                }
                
                // The available width excludes the label's left and right margins, so width 400
                // with margins 10 and 10 is measured at 380.
                texHeight = _summaryLabel.GetPreferredValues( text, width - _summaryLabel.margin.x - _summaryLabel.margin.z).y;
            }
            
            // Empty or null text measures as zero, which leaves only the header plus footer
            // height.
            return _header.rect.height + texHeight + _footer.rect.height;
        }
    }
}
