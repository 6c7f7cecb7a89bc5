/*
 * Same wrapper shape for tutorials: a ScriptableObject exposing an IList of Tutorial over a public
 * List, with each member forwarding to that list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    public class TutorialList : ScriptableObject, IList<Tutorial>
    {
        /// <summary>
        /// TutorialManager searches this list directly with Find and selects by position, so the
        /// order here defines tutorial indices.
        /// </summary>
        public List<Tutorial> List = new List<Tutorial>();

        /// <summary>
        /// Out-of-range indices throw from the inner list; TutorialManager.CurrentTutorial checks
        /// bounds before indexing.
        /// </summary>
        public Tutorial this[int index] {
            get { return List[index]; }
            set { List[index] = value; }
        }

        public int Count {
            get { return List.Count; }
        }

        public int Capacity {
            // Setting a value below Count throws from the inner list.
            get { return List.Capacity; }
            set { List.Capacity = value; }
        }

        public bool IsReadOnly => ((IList<Tutorial>)List).IsReadOnly;

        public void Add(Tutorial item)
        {
            List.Add(item);
        }

        public void AddRange(IEnumerable<Tutorial> collection)
        {
            List.AddRange(collection);
        }

        public void Clear()
        {
            List.Clear();
        }

        public bool Contains(Tutorial item)
        {
            return ((IList<Tutorial>)List).Contains(item);
        }

        public void CopyTo(Tutorial[] array, int arrayIndex)
        {
            ((IList<Tutorial>)List).CopyTo(array, arrayIndex);
        }

        public IEnumerator<Tutorial> GetEnumerator()
        {
            return ((IEnumerable<Tutorial>)List).GetEnumerator();
        }

        public int IndexOf(Tutorial item)
        {
            // Returns -1 when the tutorial is absent and the first position when it appears more
            // than once.
            return ((IList<Tutorial>)List).IndexOf(item);
        }

        public void Insert(int index, Tutorial item)
        {
            ((IList<Tutorial>)List).Insert(index, item);
        }

        public bool Remove(Tutorial item)
        {
            return ((IList<Tutorial>)List).Remove(item);
        }

        public void RemoveAt(int index)
        {
            ((IList<Tutorial>)List).RemoveAt(index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<Tutorial>)List).GetEnumerator();
        }
    }
}
