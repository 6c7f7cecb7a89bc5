using System;
using System.Collections.Generic;

namespace TorsaNix.Foundation
{
    /// <summary>
    /// Hands actions queued from any thread to the main thread, which runs them in order on its
    /// next frame.
    /// </summary>
    public class EventManager
    {
        private readonly Queue<Action> _queue = new Queue<Action>();

        public void QueueEvent(Action action)
        {
            lock (_queue)
            {
                _queue.Enqueue(action);
            }
        }

        public void DispatchEvents()
        {
            while (true)
            {
                Action action;
                lock (_queue)
                {
                    if (_queue.Count == 0)
                        return;
                    action = _queue.Dequeue();
                }
                action();
            }
        }
    }
}
