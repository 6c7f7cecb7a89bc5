// Stand-in for UnityEngine.UI's InputField (Unity UI): the text and caret held as state, focus on
// ActivateInputField; nothing is shown.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        [SerializeField] protected string m_Text = "";

        private int m_CaretPosition;

        public string text { get { return m_Text; } set { m_Text = value ?? ""; m_CaretPosition = Mathf.Min(m_CaretPosition, m_Text.Length); } }

        public bool isFocused { get; private set; }

        public void MoveTextEnd(bool shift) { m_CaretPosition = m_Text.Length; }
        public void ActivateInputField() { isFocused = true; }
    }
}
