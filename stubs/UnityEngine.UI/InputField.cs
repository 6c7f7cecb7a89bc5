// Stand-in for UnityEngine.UI's InputField (Unity UI): the text and caret held as state, focus on
// ActivateInputField; nothing is shown.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        [SerializeField] protected string m_Text = "";

        public string text { get { return m_Text; } set { m_Text = value ?? ""; caretPosition = Mathf.Min(caretPosition, m_Text.Length); } }
        public int caretPosition { get; set; }
        public bool isFocused { get; private set; }

        public void MoveTextEnd(bool shift) { caretPosition = m_Text.Length; }
        public void ActivateInputField() { isFocused = true; }
    }
}
