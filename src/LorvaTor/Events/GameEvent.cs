using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace LorvaTor.Events
{
    /// <summary>
    /// UnityEvent subclasses are needed so these events can be serialized and wired in the
    /// inspector.
    /// </summary>
    [System.Serializable]
    public class UnitySenderEvent : UnityEvent<Object> { }

    [System.Serializable]
    public class UnitySenderArgsEvent : UnityEvent<Object, Object> { }

    /// <summary>
    /// Uses events stored in ScriptableObjects
    /// with the MVC pattern in Unity.
    /// </summary>
    [CreateAssetMenu]
    public class GameEvent : ScriptableObject
    {
        /// <summary>
        /// Quick reference to the event type stored in the EventManager.
        /// This should allow to easily get a reference to the Event.
        /// </summary>
        public EEventType SendableEventType;

        /// <summary>
        /// Object list holding the subscribed listeners.
        /// </summary>
        private readonly List<GameEventListener> eventListeners = new List<GameEventListener>();

        public void Raise()
        {
            // Iterating backwards lets a listener unregister itself while it handles the event
            // without skipping another listener.
            for(int i = eventListeners.Count - 1; i >= 0; --i)
            {
                eventListeners[i].OnEventRaised();
            }
        }

        public void Raise(Object aSender)
        {
            for(int i = eventListeners.Count - 1; i >= 0; --i)
            {
                eventListeners[i].OnEventRaised(aSender);
            }
        }

        public void Raise(Object aSender, Object aArgs)
        {
            for(int i = eventListeners.Count - 1; i >= 0; --i)
            {
                eventListeners[i].OnEventRaised(aSender, aArgs);
            }
        }

        /// Registers a listener with this event instance.
        public void RegisterListener(GameEventListener listener)
        {
            // Duplicates are refused, so each listener is called once per raise however often it
            // registers.
            if(!eventListeners.Contains(listener))
            {
                eventListeners.Add(listener);
            }
        }

        /// Unregisters a listener with this event instance.
        public void UnregisterListener(GameEventListener listener)
        {
            // Removing a listener that is not registered does nothing.
            if(eventListeners.Contains(listener))
            {
                eventListeners.Remove(listener);
            }
        }
    }
}
