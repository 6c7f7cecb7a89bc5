// Stand-in for TextMeshPro's TMP_InputField (TMPro): the text, caret and settings held as state; setting
// text raises onValueChanged when it changes (SetTextWithoutNotify does not) and shows it in the text
// component. The host types into it by setting text and ends the edit by invoking onEndEdit.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        public enum ContentType
        {
            Standard = 0,
            Autocorrected = 1,
            IntegerNumber = 2,
            DecimalNumber = 3,
            Alphanumeric = 4,
            Name = 5,
            EmailAddress = 6,
            Password = 7,
            Pin = 8,
            Custom = 9
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        [Serializable]
        public class SubmitEvent : UnityEvent<string> { }

        [SerializeField] protected TMP_Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] protected ContentType m_ContentType = ContentType.Standard;
        [SerializeField] protected TouchScreenKeyboardType m_KeyboardType = TouchScreenKeyboardType.Default;
        [SerializeField] protected int m_CharacterLimit;
        [SerializeField] protected string m_Text = "";
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();

        private int m_StringPosition;

        public string text { get { return m_Text; } set { SetText(value, true); } }
        public TMP_Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; } }
        public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value; } }
        public ContentType contentType { get { return m_ContentType; } set { m_ContentType = value; } }
        public TouchScreenKeyboardType keyboardType { get { return m_KeyboardType; } set { m_KeyboardType = value; } }
        public int stringPosition { get { return m_StringPosition; } set { m_StringPosition = Mathf.Clamp(value, 0, m_Text.Length); } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }

        public void SetTextWithoutNotify(string input) { SetText(input, false); }

        protected virtual void SetText(string value, bool sendCallback)
        {
            string newText = value ?? "";
            // Characters are not filtered by content type in this stub; it is used only to choose
            // masking. TextMeshPro's input field drops characters that the content type does not
            // allow, such as letters in an IntegerNumber field.
            if (m_CharacterLimit > 0 && newText.Length > m_CharacterLimit) newText = newText.Substring(0, m_CharacterLimit);
            if (newText == m_Text) return;
            m_Text = newText;
            m_StringPosition = Math.Min(m_StringPosition, m_Text.Length);
            if (m_TextComponent != null) m_TextComponent.text = m_ContentType == ContentType.Password || m_ContentType == ContentType.Pin ? new string('*', m_Text.Length) : m_Text;
            if (m_Placeholder != null) m_Placeholder.enabled = m_Text.Length == 0;
            if (sendCallback) m_OnValueChanged.Invoke(m_Text);
        }
    }
}
