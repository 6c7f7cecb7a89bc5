using System.Collections.Generic;

namespace TorsaNix.Foundation
{
    /// <summary>
    /// Delivers posted notifications, by name, to the observers registered for that name, in the
    /// order they registered.
    /// </summary>
    public class NotificationCenter
    {
        private class Observer
        {
            public object Target;
            public string Name;
            public NotificationHandler Handler;
            public object Subject;
        }

        private readonly List<Observer> _observers = new List<Observer>();

        //! With a subject, only the notifications about that object reach the handler
        public void AddObserver(object observer, string notificationName, NotificationHandler handler, object subject = null)
        {
            _observers.Add(new Observer { Target = observer, Name = notificationName, Handler = handler, Subject = subject });
        }

        //! Removes the observer's handlers for that name, or for every name when none is given
        public void RemoveObserver(object observer, string notificationName = null)
        {
            _observers.RemoveAll(o => o.Target == observer && (notificationName == null || o.Name == notificationName));
        }

        public void PostNotification(Notification notification)
        {
            // A copy, so handlers may add or remove observers while the notification goes out.
            foreach (var observer in _observers.ToArray())
            {
                if (observer.Name == notification.Name && (observer.Subject == null || observer.Subject == notification.Subject))
                    observer.Handler(notification);
            }
        }
    }
}
