using TMPro;
using UnityEngine;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// Cell of one chat message: its text, the time it came and its sender. Its height is the one
    /// the text takes, wrapped at the cell's width, with the space kept around the message label.
    /// </summary>
    public class ChatMessageTableViewCell : TableViewCell, IChatMessage
    {
        [SerializeField] private TextMeshProUGUI _messageLabel = null;
        [SerializeField] private TextMeshProUGUI _timeLabel = null;
        [SerializeField] private TextMeshProUGUI _senderNameLabel = null;

        public void SetText(string message, string time, string senderName)
        {
            _messageLabel.text = message;
            if (_timeLabel != null)
            {
                _timeLabel.text = time;
            }
            if (_senderNameLabel != null)
            {
                _senderNameLabel.text = senderName;
            }
        }

        //! Asked of the prefab, so it reads nothing but its serialized labels
        public float ComputePreferredHeight(string text, float width)
        {
            RectTransform labelTransform = _messageLabel.rectTransform;
            float labelWidth = width - labelTransform.offsetMin.x + labelTransform.offsetMax.x;
            float labelHeight = _messageLabel.GetPreferredValues(text, labelWidth, float.MaxValue).y;
            return labelHeight + labelTransform.offsetMin.y - labelTransform.offsetMax.y;
        }
    }
}
