/*
 * Asset types for float values: a scriptable variable holding one float, and an asset list of such
 * variables. The list exposes IList by forwarding every member to its inner List, so it can be
 * indexed, enumerated and edited like the list itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor.Variables
{
    [Serializable]
    public class FloatVariable : ScriptableVariable<float>
    {
    }
    
    [Serializable]
    public class FloatVariableList : ScriptableObject, IList<FloatVariable>
    {
        /// <summary>
        /// Initialized, so a new asset starts with an empty list, not null.
        /// </summary>
        public List<FloatVariable>  List = new List<FloatVariable>();
        
        public FloatVariable this[int index]
        {
            get { return List[index]; }
            set { List[index] = value; }
        }
    
        public int Count
        {
            get { return List.Count; }
        }
    
        public bool IsReadOnly
        {
            // Reports the inner list's read-only state.
            get { return ((IList<FloatVariable>)List).IsReadOnly; }
        }
    
        public void Add(FloatVariable item)
        {
            List.Add(item);
        }
    
        public void Clear()
        {
            List.Clear();
        }
    
        public bool Contains(FloatVariable item)
        {
            return List.Contains(item);
        }
    
        public void CopyTo(FloatVariable[] array, int arrayIndex)
        {
            List.CopyTo(array, arrayIndex);
        }
    
        public IEnumerator<FloatVariable> GetEnumerator()
        {
            // Changing the list while enumerating throws, as List<T> does.
            return List.GetEnumerator();
        }
    
        public int IndexOf(FloatVariable item)
        {
            return List.IndexOf(item);
        }
    
        public void Insert(int index, FloatVariable item)
        {
            List.Insert(index, item);
        }
    
        public bool Remove(FloatVariable item)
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
