/*
 * Asset that wraps a list of shortcuts and exposes it as IList, with each member forwarding to the
 * inner List. Other code can then enumerate it directly, as ShortcutDisablerManager and
 * ShortcutsDisabler do.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor.InputMapping
{
    [Serializable]
    public class InputShortcutList : ScriptableObject, IList<InputShortcut>
    {
        /// <summary>
        /// Has no initializer, so it must be set, for example by Unity deserialization, before any
        /// member below is used.
        /// </summary>
        public List<InputShortcut>  List;

        public InputShortcut this[int index]
        {
            get { return List[index]; }
            set { List[index] = value; }
        }

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>
        /// Reports the inner list's read-only state.
        /// </summary>
        public bool IsReadOnly => ((IList<InputShortcut>)List).IsReadOnly;

        public void Add(InputShortcut item)
        {
            List.Add(item);
        }

        public void Clear()
        {
            List.Clear();
        }

        public bool Contains(InputShortcut item)
        {
            return List.Contains(item);
        }

        public void CopyTo(InputShortcut[] array, int arrayIndex)
        {
            List.CopyTo(array, arrayIndex);
        }

        public IEnumerator<InputShortcut> GetEnumerator()
        {
            // This is the inner list's enumerator, so changing the list while iterating throws, as
            // List<T> does.
            return List.GetEnumerator();
        }

        public int IndexOf(InputShortcut item)
        {
            return List.IndexOf(item);
        }

        public void Insert(int index, InputShortcut item)
        {
            List.Insert(index, item);
        }

        public bool Remove(InputShortcut item)
        {
            return List.Remove(item);
        }

        public void RemoveAt(int index)
        {
            List.RemoveAt(index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }
}
