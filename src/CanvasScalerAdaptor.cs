/*
 * Picks the sibling CanvasScaler's width/height match from the screen aspect ratio. Screens wider
 * than the threshold get a match of ratio times multiplier, and all others match width (0). It
 * runs once in Awake, so later resolution changes are not applied.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasScaler))]
public class CanvasScalerAdaptor : MonoBehaviour
{
    [SerializeField]
    [Tooltip("Threshold before modifying the canvas scaler")]
    public float AspectRatioThreshold = 1.8f;

    [SerializeField]
    [Tooltip("If the current resolution is wider than Aspect Ratio Threshold, set the canvas scaler ratio by a fraction (this value) of the current ratio")]
    public float AdjustAspectRatioMultiplier;

    private CanvasScaler canvasScaler = null;

    private void Awake()
    {
        canvasScaler = GetComponent<CanvasScaler>();

        AdjustCanvasAspectRatio();
    }

    private void AdjustCanvasAspectRatio()
    {
        float currentAspectRatio = (float)Screen.width / Screen.height;
        // E.g. 2400x1080 gives 2.22, which is above 1.8; with a multiplier of 0.4 the match
        // becomes about 0.89.
        canvasScaler.matchWidthOrHeight = currentAspectRatio > AspectRatioThreshold ? currentAspectRatio * AdjustAspectRatioMultiplier : 0f;
    }
}
