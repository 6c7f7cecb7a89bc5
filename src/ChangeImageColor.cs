/*
 * ApplyChange sets a serialized Image's color to a serialized color.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeImageColor : MonoBehaviour
{
    [SerializeField]
    private Color m_Color;

    [SerializeField]
    private Image m_UIImage = null;

    public void ApplyChange()
    {
        m_UIImage.color = m_Color;
    }
}
