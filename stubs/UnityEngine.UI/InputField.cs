// Stand-in for UnityEngine.UI's InputField (Unity UI): the text and caret held as state, focus on
// ActivateInputField; setting text raises onValueChanged when it changes; the host ends an edit by
// invoking onEndEdit. Nothing is shown.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        [Serializable]
        public class SubmitEvent : UnityEvent<string> { }

        [SerializeField] protected string m_Text = "";
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();

        private int m_CaretPosition;

        public string text
        {
            get { return m_Text; }
            set
            {
                string old = m_Text;
                m_Text = value ?? "";
                m_CaretPosition = Mathf.Min(m_CaretPosition, m_Text.Length);
                if (m_Text != old) m_OnValueChanged.Invoke(m_Text);
            }
        }

        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }

        public bool isFocused { get; private set; }

        public void MoveTextEnd(bool shift) { m_CaretPosition = m_Text.Length; }
        public void ActivateInputField() { isFocused = true; }
    }
}
