/*
 * Relays requests to add or remove a player as a buddy from a UI control to the handlers wired to
 * the two serialized events. It passes itself as the IBuddyInteraction so that a handler can
 * answer through the matching callback. The selectable is disabled while a request is pending and
 * re-enabled by either callback whatever the outcome. On success the canvas group is faded to zero
 * alpha.
 */
using System;

using com.zenmerix;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TorsaNix.UserInterface
{
    public class BuddyButton : MonoBehaviour, IBuddyInteraction
    {
        [SerializeField] private Selectable _selectable = null;
        [SerializeField] private CanvasGroup _graphic = null;
        [SerializeField] private BuddyEvent AddBuddyEvent = null;
        [SerializeField] private BuddyEvent RemoveBuddyEvent = null;

        public void AddToBuddy()
        {
            if (_selectable)
            {
                _selectable.interactable = false;
            }
            AddBuddyEvent.Invoke(this);
        }

        public void RemoveFromBuddy()
        {
            if (_selectable)
            {
                _selectable.interactable = false;
            }
            RemoveBuddyEvent.Invoke(this);
        }

        public void CallBackAddBuddy(Player player, bool success)
        {
            if (_selectable)
            {
                _selectable.interactable = true;
            }

            if (success && _graphic)
            {
                _graphic.alpha = 0f;
            }
        }

        public void CallBackRemoveBuddy(Player player, bool success)
        {
            if (_selectable)
            {
                _selectable.interactable = true;
            }

            if (success && _graphic)
            {
                _graphic.alpha = 0f;
            }
        }
    }

    /// <summary>
    /// Concrete non-generic subclass so the generic UnityEvent can be serialized and wired in the
    /// inspector.
    /// </summary>
    [Serializable]
    public class BuddyEvent : UnityEvent<IBuddyInteraction>
    {
    }
}
