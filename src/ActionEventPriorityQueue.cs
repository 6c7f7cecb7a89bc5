/*
 * Keeps elements in a list used as a queue: removal always takes index 0, while additions can go
 * to the front, the back, or just before a given element. AddElementsToQueue drains another queue
 * into this one, so the source is left empty.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class ActionEventPriorityQueue<T> where T : class
{
    public List<T> PriorityQueue = new List<T>();

    public T GetNextQueueElement()
    {
        if (PriorityQueue.Count == 0)
        {
            return null;
        }
        else
        {
            T ret = PriorityQueue[0];
            PriorityQueue.RemoveAt(0);
            return ret;
        }
    }
    
    public void AddElementToBeginningOfQueue(T aElementToAdd)
    {
        PriorityQueue.Insert(0, aElementToAdd);
    }
    
    /// <summary>
    /// Without aElement, or when it is not in the list, the new element goes at the end; otherwise
    /// it is inserted before the first match, e.g. [A,B] with AddElementToQueue(C, B) becomes
    /// [A,C,B].
    /// </summary>
    public void AddElementToQueue(T aElementToAdd, T aElement = null)
    {
        int index = PriorityQueue.Count;

        if (aElement != null)
        {
            int foundIndex = PriorityQueue.IndexOf(aElement);
            if (foundIndex != -1)
            {
                index = foundIndex;
            }
        }

        PriorityQueue.Insert(index, aElementToAdd);
    }

    public void AddElementsToQueue(ActionEventPriorityQueue<T> queue)
    {
        if (queue == null)
        {
            return;
        }

        for (T nextElement = queue.GetNextQueueElement(); nextElement != null; nextElement = queue.GetNextQueueElement())
        {
            AddElementToQueue(nextElement);
        }
    }

    public bool IsQueueEmpty()
    {
        return PriorityQueue.Count == 0;
    }

}
