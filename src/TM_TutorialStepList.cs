using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tutorial step list.
/// </summary>
[Serializable]
public class TM_TutorialStepList : ScriptableObject, IList<TM_TutorialStep>
{
	/// <summary>
	/// The list of steps.
	/// </summary>
    public List<TM_TutorialStep> List = new List<TM_TutorialStep>();



    /// <summary>
    /// Gets or sets the specific step.
    /// </summary>
    /// <value>The step.</value>
    /// <param name="index">The step to set or get.</param>
	public TM_TutorialStep this[int index]
    {
        // Throws for an index outside 0 to Count - 1, like List.
        get { return this.List[index]; }
        set { this.List[index] = value; }
    }

	/// <summary>
	/// Gets the number of tutorial steps in the list.
	/// </summary>
    public int Count
    {
        get { return this.List.Count; }
    }

    /// <summary>
    /// Gets or sets the capacity of the array.
    /// </summary>
    /// <value>The capacity of the array.</value>
    public int Capacity
    {
        get { return this.List.Capacity; }
        set { this.List.Capacity = value; }
    }

    /// <summary>
    /// Gets a value indicating whether the List is readonly or not.
    /// </summary>
    public bool IsReadOnly
    {
        // Always false, since a List is never read-only.
        get { return ((IList<TM_TutorialStep>) this.List).IsReadOnly; }
    }

	/// <summary>
	/// Adds a new tutorial step to the list.
	/// </summary>
	/// <param name="item">The tutorial step to add.</param>
    public void Add(TM_TutorialStep item)
    {
        List.Add(item);
    }

	/// <summary>
	/// Adds a collections of tutorial steps to the list.
	/// </summary>
	/// <param name="collection">The collection of tutorial steps.</param>
    public void AddRange(IEnumerable<TM_TutorialStep> collection)
    {
        this.List.AddRange(collection);
    }

    /// <summary>
    /// Removes all element in the list.
    /// </summary>
    public void Clear()
    {
        this.List.Clear();
    }

	/// <summary>
	/// Whether the list contains the step or not.
	/// </summary>
	/// <param name="item">The step to find.</param>
	/// <returns>True if the specified step is found in the current list.</returns>
    public bool Contains(TM_TutorialStep item)
    {
        // Compares items by reference.
        return ((ICollection<TM_TutorialStep>) this.List).Contains(item);
    }

    /// <summary>
    /// Copies the enntire list into an array.
    /// </summary>
    /// <param name="array">The array the list will be copied in.</param>
    /// <param name="arrayIndex">The index where copy happens.</param>
    public void CopyTo(TM_TutorialStep[] array, int arrayIndex)
    {
        ((ICollection<TM_TutorialStep>) this.List).CopyTo(array, arrayIndex);
    }

	/// <summary>
	/// Gets the enumerator off the current list.
	/// </summary>
    public IEnumerator<TM_TutorialStep> GetEnumerator()
    {
        return ((IEnumerable<TM_TutorialStep>) this.List).GetEnumerator();
    }

	/// <summary>
	/// Returns the index of a specific step.
	/// </summary>
	/// <param name="item">The step to find.</param>
	/// <returns>The index of the tutorial step., -1 when not found.</returns>
    public int IndexOf(TM_TutorialStep item)
    {
        return ((IList<TM_TutorialStep>) this.List).IndexOf(item);
    }

    /// <summary>
    /// Inserts an item to the list at a specific index.
    /// </summary>
    /// <param name="index">The index where insertion happens.</param>
    /// <param name="item">The item to insert.</param>
    public void Insert(int index, TM_TutorialStep item)
    {
        ((IList<TM_TutorialStep>) this.List).Insert(index, item);
    }

    /// <summary>
    /// Removes an item from the list.
    /// </summary>
    /// <param name="item">The step to remove.</param>
	/// <returns>True if the item is successfully remove, False otherwise.</returns>
    public bool Remove(TM_TutorialStep item)
    {
        // Removes only the first match and returns false when the step is absent.
        return ((ICollection<TM_TutorialStep>) this.List).Remove(item);
    }

    /// <summary>
    /// Removes an element at the specified index.
    /// </summary>
    /// <param name="index">The index to remove.</param>
    public void RemoveAt(int index)
    {
        ((IList<TM_TutorialStep>) this.List).RemoveAt(index);
    }

	/// <summary>
	/// Gets the enumerator of the list.
	/// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {
        return ((IEnumerable<TM_TutorialStep>) this.List).GetEnumerator();
    }
}
