/*
 * Zeroes a layout group's padding while none of its direct children is active, and restores the
 * padding captured at Awake once any child is. The check runs whenever this RectTransform's
 * dimensions change.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmptyLayoutGroupPaddingRemover : MonoBehaviour
{
    [SerializeField]
    [Tooltip("Layout group to manage.")]
    private LayoutGroup layoutGroup;

    private RectOffset initialLayoutPadding = new RectOffset();

    private void Awake()
    {
        // Falls back to a LayoutGroup on the same object when none is assigned.
        if (null == layoutGroup)
        {
            layoutGroup = GetComponent<LayoutGroup>();
        }

        // Copies the values instead of keeping a reference, because the live padding object is
        // later reset in place.
        initialLayoutPadding.Copy(layoutGroup.padding);
    }

    private void OnRectTransformDimensionsChange()
    {
        bool childGoIsActive = false;
        for (int i = 0, iMax = transform.childCount; i < iMax; i++)
        {
            // activeSelf ignores parents, so only each child's own flag decides.
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                childGoIsActive = true;
                break;
            }
        }

        if (childGoIsActive)
        {
            layoutGroup.padding.Copy(initialLayoutPadding);
        }
        else
        {
            layoutGroup.padding.Reset();
        }
    }
}
