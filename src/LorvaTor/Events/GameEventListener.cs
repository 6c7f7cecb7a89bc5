/*
 * Connects a GameEvent asset to scene responses. While the component is enabled it sits in that
 * event's listener list. Each Raise overload on the event calls the matching OnEventRaised
 * overload here, which invokes the UnityEvent with the same arguments.
 */
using UnityEngine;
using UnityEngine.Events;

namespace LorvaTor.Events
{
    using Object = UnityEngine.Object;
    /// <summary>
    /// Listens to events stored in ScriptableObjects
    /// with the MVC pattern in Unity.
    /// </summary>
    public class GameEventListener : MonoBehaviour
    {
        [Tooltip("Event to register with.")]
        public GameEvent Event;

        [HideInInspector]
        [Tooltip("Response to invoke when Event is raised.")]
        public UnityEvent Response;

        [HideInInspector]
        [Tooltip("Response to invoke when Event is raised.")]
        public UnitySenderEvent ResponseSender;

        [HideInInspector]
        [Tooltip("Response to invoke when Event is raised.")]
        public UnitySenderArgsEvent ResponseSenderArgs;

        protected virtual void OnEnable()
        {
            // Event must be assigned before the component is enabled. A listener already in the
            // list is not added again, so enabling it repeatedly does not make it receive a raise
            // twice.
            Event.RegisterListener(this);
        }

        protected virtual void OnDisable()
        {        
            Event.UnregisterListener(this);
        }

        public void OnEventRaised()
        {
            Response.Invoke();
        }

        public void OnEventRaised(Object aSender)
        {
            ResponseSender.Invoke(aSender);
        }

        public void OnEventRaised(Object aSender, Object aArgs)
        {
            ResponseSenderArgs.Invoke(aSender, aArgs);
        }
    }
}
