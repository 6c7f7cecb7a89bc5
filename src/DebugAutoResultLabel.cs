/*
 * Shows the text of a debug method's return value in a label.
 */
using TMPro;
using UnityEngine;

public class DebugAutoResultLabel : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI m_value;

    public void SetValue(string value)
    {
        m_value.text = value;
    }
}
