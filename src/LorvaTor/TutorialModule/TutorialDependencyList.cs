/*
 * Wraps a public List of tutorial dependencies in a ScriptableObject so the list can be stored as
 * an asset and still be passed wherever an IList is expected. Every member forwards to the inner
 * list, so its exceptions, ordering and handling of duplicates apply unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    [System.Serializable]
    public class TutorialDependencyList : ScriptableObject, IList<TutorialDependency>
    {
        /// <summary>
        /// This backing list is public and is also used directly, as TutorialStep does with
        /// TrueForAll, bypassing the wrapper.
        /// </summary>
        public List<TutorialDependency> List = new List<TutorialDependency>();

        public TutorialDependency this[int index] {
            get { return List[index]; }
            set { List[index] = value; }
        }

        public int Count {
            get { return List.Count; }
        }

        /// <summary>
        /// Capacity belongs to List and is not part of IList; setting it below Count throws from
        /// the inner list.
        /// </summary>
        public int Capacity {
            get { return List.Capacity; }
            set { List.Capacity = value; }
        }

        /// <summary>
        /// A List reports false here, so the wrapper accepts writes.
        /// </summary>
        public bool IsReadOnly => ((IList<TutorialDependency>)List).IsReadOnly;

        public void Add(TutorialDependency item)
        {
            List.Add(item);
        }

        public void AddRange(IEnumerable<TutorialDependency> collection)
        {
            List.AddRange(collection);
        }

        public void Clear()
        {
            List.Clear();
        }

        public bool Contains(TutorialDependency item)
        {
            return ((IList<TutorialDependency>)List).Contains(item);
        }

        public void CopyTo(TutorialDependency[] array, int arrayIndex)
        {
            ((IList<TutorialDependency>)List).CopyTo(array, arrayIndex);
        }

        public IEnumerator<TutorialDependency> GetEnumerator()
        {
            return ((IEnumerable<TutorialDependency>)List).GetEnumerator();
        }

        public int IndexOf(TutorialDependency item)
        {
            return ((IList<TutorialDependency>)List).IndexOf(item);
        }

        public void Insert(int index, TutorialDependency item)
        {
            ((IList<TutorialDependency>)List).Insert(index, item);
        }

        public bool Remove(TutorialDependency item)
        {
            return ((IList<TutorialDependency>)List).Remove(item);
        }

        public void RemoveAt(int index)
        {
            ((IList<TutorialDependency>)List).RemoveAt(index);
        }

        /// <summary>
        /// Non-generic enumerator required by IEnumerable; it hands out the same enumerator as the
        /// generic version.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<TutorialDependency>)List).GetEnumerator();
        }
    }
}
