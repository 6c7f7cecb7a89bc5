/*
 * At Start, makes the sibling Image ignore raycast hits on pixels whose alpha is below the
 * configured threshold.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class RaycastImageAlphaThreshold : MonoBehaviour
{
    public float AlphaMaskThreshold;

    private Image _image = null;

    private void Start()
    {
        _image = GetComponent<Image>();
        _image.alphaHitTestMinimumThreshold = AlphaMaskThreshold;
    }
}
