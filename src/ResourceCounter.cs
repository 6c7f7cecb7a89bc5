/*
 * Shows a given string on its serialized TextMeshPro text field.
 */
using TMPro;
using UnityEngine;

public class ResourceCounter : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI Text = null;

    public void SetText(string aText)
    {
        Text.text = aText;
    }
}
