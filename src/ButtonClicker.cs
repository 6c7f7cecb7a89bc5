/*
 * Fires a button's onClick listeners from code, skipping any button that is inactive in the
 * hierarchy or not interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonClicker : MonoBehaviour
{
    public void ClickButton(Button aButton)
    {
        if (aButton.gameObject.activeInHierarchy == false || aButton.IsInteractable() == false)
        {
            return;
        }

        aButton.onClick.Invoke();
    }
}
