/*
 * ApplyChange replaces a button's whole onClick event with a serialized one, so listeners on the
 * old event no longer run.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeButtonOnClick : MonoBehaviour
{

    [SerializeField]
    private Button.ButtonClickedEvent m_OnClick = null;

    [SerializeField]
    private Button m_Button = null;

    public void ApplyChange()
    {
        m_Button.onClick = m_OnClick;
    }
}
