/*
 * Asset types for animation speed settings: a scriptable variable holding a speed with a skip
 * mode, and an asset list of such variables. The config struct implements IComparable because
 * ScriptableVariable requires it. The list forwards every IList member to its inner List and adds
 * a Find helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LorvaTor.Variables
{
    [Serializable]
    public class AnimationSpeedVariable : ScriptableVariable<AnimationSpeedConfig>
    {
    }

    [Serializable]
    public struct AnimationSpeedConfig : IComparable
    {
        public float speed;
        public ApplicationSettings.EAnimationSkipType skip;

        /// <summary>
        /// Orders by speed alone, so two configs with equal speed and different skip modes compare
        /// as equal; comparing 1.5 against 2 gives a negative result.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is AnimationSpeedConfig)
            {
                AnimationSpeedConfig rhs = (AnimationSpeedConfig) obj;
                return speed.CompareTo(rhs.speed);
            }
            // Any argument that is not an AnimationSpeedConfig, null included, throws.
            throw new InvalidOperationException();
        }
    }

    [Serializable]
    public class AnimationSpeedVariableList : UnityEngine.ScriptableObject, IList<AnimationSpeedVariable>
    {
        /// <summary>
        /// Initialized, so an asset created in code starts as an empty list rather than null.
        /// </summary>
        public List<AnimationSpeedVariable> List = new List<AnimationSpeedVariable>();

        public AnimationSpeedVariable this[int index]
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
            get { return ((IList<AnimationSpeedVariable>)List).IsReadOnly; }
        }

        public void Add(AnimationSpeedVariable item)
        {
            List.Add(item);
        }

        public void Clear()
        {
            List.Clear();
        }

        public bool Contains(AnimationSpeedVariable item)
        {
            return List.Contains(item);
        }

        public void CopyTo(AnimationSpeedVariable[] array, int arrayIndex)
        {
            List.CopyTo(array, arrayIndex);
        }

        public IEnumerator<AnimationSpeedVariable> GetEnumerator()
        {
            return List.GetEnumerator();
        }

        public int IndexOf(AnimationSpeedVariable item)
        {
            return List.IndexOf(item);
        }

        public void Insert(int index, AnimationSpeedVariable item)
        {
            List.Insert(index, item);
        }

        public bool Remove(AnimationSpeedVariable item)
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

        /// <summary>
        /// Returns the first variable that matches predicate, or null if none does.
        /// </summary>
        public AnimationSpeedVariable Find(Predicate<AnimationSpeedVariable> predicate)
        {
            return List.Find(predicate);
        }
    }
}
