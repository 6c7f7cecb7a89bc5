/*
 * Moves serialized slot transforms between one vertical container and two side-by-side containers,
 * based on the width-to-height ratio of a reference rect. Update checks the ratio every frame but
 * acts only when it changes, so reparenting happens once per change. The vertical layout moves
 * only the vertical slot list and hides both horizontal containers. The horizontal layout moves
 * the left and right lists and hides the vertical container.
 */
using UnityEngine;

namespace TorsaNix.UserInterface
{
    public class ColumnsLayoutGroup : MonoBehaviour
    {
        [Header("Layout")]
        [SerializeField]
        private RectTransform _aspectReference;

        [Space]
        [SerializeField]
        private Transform _verticalSlotContainer;

        [SerializeField]
        private Transform _horizontalLeftSlotContainer;

        [SerializeField]
        private Transform _horizontalRightSlotContainer;

        [Space]
        [SerializeField]
        private Transform[] _verticalSlots;

        [SerializeField]
        private Transform[] _horizontalLeftSlots;

        [SerializeField]
        private Transform[] _horizontalRightSlots;

        /// <summary>
        /// Last applied ratio. It starts at 0, so the first frame with a nonzero width applies a
        /// layout.
        /// </summary>
        private float _aspect;

        private void Update()
        {
            var aspectCurrent = _aspectReference.rect.width / _aspectReference.rect.height;
            if (!Mathf.Approximately(aspectCurrent, _aspect))
            {
                _aspect = aspectCurrent;

                // Example: 800x900 gives about 0.89, so the layout is vertical; a square rect
                // (1.0) counts as horizontal.
                var isVertical = _aspect < 0.99f;

                _verticalSlotContainer.gameObject.SetActive(isVertical);
                _horizontalLeftSlotContainer.gameObject.SetActive(!isVertical);
                _horizontalRightSlotContainer.gameObject.SetActive(!isVertical);

                if (isVertical)
                {
                    foreach (var slot in _verticalSlots)
                    {
                        slot.SetParent(_verticalSlotContainer);
                    }
                }
                else
                {
                    foreach (var slot in _horizontalLeftSlots)
                    {
                        slot.SetParent(_horizontalLeftSlotContainer);
                    }

                    foreach (var slot in _horizontalRightSlots)
                    {
                        slot.SetParent(_horizontalRightSlotContainer);
                    }
                }
            }
        }
    }
}
