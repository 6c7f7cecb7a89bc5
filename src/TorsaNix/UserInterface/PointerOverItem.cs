/*
 * Tracks whether the pointer is over this UI element through EventSystems enter and exit
 * callbacks. While enabled, it stays registered with a PointerOverSystem, which polls
 * IsPointerOver to decide when to hide. Disabling the item removes it from that system's list.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace TorsaNix.UserInterface
{
    public class PointerOverItem : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        [SerializeField]
        private PointerOverSystem _pointerOverSystem;

        public bool IsPointerOver { get; private set; }


        private void OnEnable()
        {
            if (_pointerOverSystem != null) _pointerOverSystem.AddItem(this);
        }

        private void OnDisable()
        {
            if (_pointerOverSystem != null) _pointerOverSystem.RemoveItem(this);
        }

        /// <summary>
        /// Hides the whole system, not just this item, and needs a system to be assigned.
        /// </summary>
        public void Close()
        {
            _pointerOverSystem.Hide();
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            IsPointerOver = true;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            IsPointerOver = false;
        }

        /// <summary>
        /// Unregisters from the current system before switching, so the item is listed in at most
        /// one system; passing null just detaches it.
        /// </summary>
        public void SetSystem(PointerOverSystem system)
        {
            if (_pointerOverSystem != null) _pointerOverSystem.RemoveItem(this);
            _pointerOverSystem = system;
            if (_pointerOverSystem != null) _pointerOverSystem.AddItem(this);
        }
    }
}
