using TMPro;
using UnityEngine;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// Makes an input field end its edit for its listeners only when the player presses return: a
    /// field that merely loses the focus keeps its text and tells no one.
    /// </summary>
    public static class ModifyInputFieldOnEndEditBehaviour
    {
        public static void ModifyBehaviour(TMP_InputField inputField)
        {
            TMP_InputField.SubmitEvent onEndEdit = inputField.onEndEdit;
            inputField.onEndEdit = new TMP_InputField.SubmitEvent();
            inputField.onEndEdit.AddListener(text =>
            {
                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                    onEndEdit.Invoke(text);
                }
            });
        }
    }
}
