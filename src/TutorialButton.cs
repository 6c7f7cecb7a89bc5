/*
 * Marks a UI button with its tutorial type, a keep flag and its canvas group.
 */
using UnityEngine;

public class TutorialButton : MonoBehaviour
{
    public ETutorialButtonType ButtonType;

    public bool AlwaysKeep;

    public CanvasGroup CanvasGroup;
}
