using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class EnumerableExtensions
{
    /// <summary>
    /// Returns a copy with the same top element. ElementAt(0) is the top, so pushing from the
    /// bottom up keeps the order.
    /// </summary>
    public static Stack<T> Clone<T>(this Stack<T> aSelf)
    {
        Stack<T> copy = new Stack<T>(aSelf.Count);

        for (int i = aSelf.Count - 1; i >= 0; i--)
        {
            var item = aSelf.ElementAt(i);
            copy.Push(item);
        }

        return copy;
    }

    /// <summary>
    /// Spin the list until the specified item is at the beginning.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="aSelf"></param>
    /// <param name="aItemToMove"></param>
    public static void Rearrange<T>(this List<T> aSelf, T aItemToMove)
    {
        if (aSelf.Contains(aItemToMove) == false)
        {
            Debug.LogWarningFormat("The item \"{0}\" isn't present in this list. Rearrange did nothing.", aItemToMove);
            return;
        }

        EqualityComparer<T> comparer = EqualityComparer<T>.Default;

        // The count bound stops the loop after one full turn. Order is kept, e.g. [a,b,c,d] with c
        // becomes [c,d,a,b].
        for (int i = 0; i < aSelf.Count && comparer.Equals(aSelf[0], aItemToMove) == false; i++)
        {
            aSelf.Add(aSelf[0]);
            aSelf.RemoveAt(0);
        }
    }

    /// <summary>
    /// Exports the items of the enumerator on one line (aInline = true) or multiply line (aInline = false)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="aSelf"></param>
    /// <param name="aInline"></param>
    /// <returns></returns>
    public static string Print<T>(this IEnumerable<T> aSelf, bool aInline = true)
    {
        string generatedString = string.Empty;

        bool isFirstElement = true;
        foreach (T item in aSelf)
        {
            if (isFirstElement)
            {
                isFirstElement = false;
            }
            else
            {
                generatedString += aInline ? ", " : "\n";
            }

            generatedString += item.ToString();
        }

        return generatedString;
    }
}
