/*
 * Relays requests to add or remove a player from the ignored list to the handlers wired to the two
 * serialized events. It passes itself as the IIgnoredInteraction so that a handler can reply
 * through the matching callback. The selectable is disabled until either callback runs, which
 * re-enables it whatever the outcome.
 */
using System;

using com.zenmerix;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TorsaNix.UserInterface
{
    public class IgnoreButton : MonoBehaviour, IIgnoredInteraction
    {
        [SerializeField] private Selectable _selectable = null;
        [SerializeField] private Graphic _graphic = null;
        [SerializeField] private IgnoreEvent AddIgnoreEvent = null;
        [SerializeField] private IgnoreEvent RemoveIgnoreEvent = null;

        public void AddToIgnored()
        {
            if (_selectable)
            {
                _selectable.interactable = false;
            }
            AddIgnoreEvent.Invoke(this);
        }

        public void RemoveFromIgnored()
        {
            if (_selectable)
            {
                _selectable.interactable = false;
            }
            RemoveIgnoreEvent.Invoke(this);
        }

        public void CallBackAddToIgnored(Player player, bool success)
        {
            if (_selectable)
            {
                _selectable.interactable = true;
            }

            if (success && _graphic)
            {
                // default(Color) has every channel at zero, which is fully transparent black, so a
                // successful change makes the graphic invisible.
                _graphic.color = default(Color);
            }
        }

        public void CallBackRemoveFromIgnored(Player player, bool success)
        {
            if (_selectable)
            {
                _selectable.interactable = true;
            }

            if (success && _graphic)
            {
                _graphic.color = default(Color);
            }
        }
    }

    /// <summary>
    /// Concrete non-generic subclass needed for the generic UnityEvent to be serialized and wired
    /// in the inspector.
    /// </summary>
    [Serializable]
    public class IgnoreEvent : UnityEvent<IIgnoredInteraction>
    {
    }
}
