/*
 * One clickable suggestion row for ConsoleScreen. It holds a type plus an optional method or field
 * and shows the most specific of them as its label. When clicked, or when the screen picks it
 * automatically, it hands that triple back to the screen. The screen also asks it whether it
 * matches the current selection, and recolours it to show the highlight.
 */
using UnityEngine;

namespace LorvaTor.Console
{
    public class ConsoleElement : MonoBehaviour
    {
        public UnityEngine.UI.Text Text;

        private ConsoleScreen m_screenParent;

        private System.Type m_type;

        private System.Reflection.MethodInfo m_method;
        private System.Reflection.FieldInfo m_field;

        public void SetInfo(ConsoleScreen aParent, System.Type aType, System.Reflection.MethodInfo aMethod, System.Reflection.FieldInfo aField)
        {
            m_screenParent = aParent;
            m_type = aType;
            m_method = aMethod;
            m_field = aField;
            // The field label takes precedence over the method label, and the method label over
            // the type name.
            if (aField != null)
                Text.text = aField.ToString();
            else if (aMethod != null)
                Text.text = aMethod.ToString();
            else
                Text.text = aType.ToString();
        }

        public void OnClick()
        {
            SetParentInfo(true);
        }

        /// <summary>
        /// Passing false lets the screen adopt this row as its selection without rewriting the
        /// input text, which would start another suggestion pass.
        /// </summary>
        public void SetParentInfo(bool aUpdateSuggestion)
        {
            m_screenParent.SetText(m_type, m_method, m_field, aUpdateSuggestion);
        }

        public bool HasTypeMethodField(System.Type aType, System.Reflection.MethodInfo aMethod, System.Reflection.FieldInfo aField)
        {
            // Reference comparison where null equals null, so a type-only row matches only when
            // the screen has no method and no field selected.
            return aType == m_type && aMethod == m_method && aField == m_field;
        }

        public void SetTextColorSelected()
        {
            Text.color = Color.yellow;
        }

        public void SetTextColorDeselected()
        {
            Text.color = Color.black;
        }
    }
}
