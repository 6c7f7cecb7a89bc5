/*
 * Wraps a public List of step jumps in a ScriptableObject so it can be stored as an asset while
 * still being used through the IList interface. Every member forwards to List, so the wrapper and
 * List always show the same contents, and replacing List swaps the data behind all of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	public class TutorialStepJumpList: ScriptableObject, IList<TutorialStepJump>
	{
		/// <summary>
		/// Public and serialized by Unity; edits made straight to it are what the IList members
		/// see.
		/// </summary>
		public List<TutorialStepJump> List = new List<TutorialStepJump>();

		public TutorialStepJump this[int index]
		{
			get => List[index];
			set => List[index] = value;
		}
		
		public int Count => List.Count;

		/// <summary>
		/// Capacity only preallocates storage; setting it below Count throws, as List&lt;T&gt;
		/// does.
		/// </summary>
		public int Capacity { get => List.Capacity; set => List.Capacity = value; }
		/// <summary>
		/// Reads the wrapped list's read-only flag, which for List&lt;T&gt; is false.
		/// </summary>
		public bool IsReadOnly => ((IList<TutorialStepJump>)List).IsReadOnly;

		public void Add(TutorialStepJump item)
		{
			List.Add(item);
		}

		public void AddRange(IEnumerable<TutorialStepJump> collection)
		{
			List.AddRange(collection);
		}
		
		public void Clear()
		{
			List.Clear();
		}

		public bool Contains(TutorialStepJump item)
		{
			return ((IList<TutorialStepJump>) List).Contains(item);
		}

		public void CopyTo(TutorialStepJump[] array, int arrayIndex)
		{
			((IList<TutorialStepJump>) List).CopyTo(array, arrayIndex);
		}

		public IEnumerator<TutorialStepJump> GetEnumerator()
		{
			return ((IList<TutorialStepJump>)List).GetEnumerator();
		}

		public int IndexOf(TutorialStepJump item)
		{
			return ((IList<TutorialStepJump>) List).IndexOf(item);
		}

		public void Insert(int index, TutorialStepJump item)
		{
			((IList<TutorialStepJump>) List).Insert(index, item);
		}

		public bool Remove(TutorialStepJump item)
		{
			return ((IList<TutorialStepJump>) List).Remove(item);
		}

		public void RemoveAt(int index)
		{
			((IList<TutorialStepJump>) List).RemoveAt(index);
		}

		/// <summary>
		/// Non-generic enumeration yields the same enumerator, so either form of foreach sees the
		/// same items.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IList<TutorialStepJump>)List).GetEnumerator();
		}
	}
}
