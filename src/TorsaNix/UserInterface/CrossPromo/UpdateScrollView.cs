/*
 * Each frame, keeps this object's RectTransform at zero size delta and sizes every child as a
 * square whose side is this rect's height.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TorsaNix.UserInterface.CrossPromo
{
    public class UpdateScrollView : MonoBehaviour
    {
        private RectTransform rt;

        // Use this for initialization

        private void Awake()
        {
            rt = transform as RectTransform;
        }

        private void Update()
        {
            // Runs only while the height delta is nonzero; resetting it to zero makes the rect
            // match its anchors, so later frames skip this work.
            if (!Mathf.Approximately(rt.sizeDelta.y, 0))
            {
                rt.sizeDelta = Vector2.zero;
                for (int i = 0; i < rt.childCount; i++)
                {
                    LayoutElement layoutElement = rt.GetChild(i).GetComponent<LayoutElement>();
                    layoutElement.preferredHeight = rt.rect.height;
                    layoutElement.preferredWidth = rt.rect.height;
                }
            }
        }
    }
}
