/*
 * Joins the ToString of each element of a collection with commas, or with newlines when inline is
 * false.
 */
using System.Collections.Generic;

public static class CollectionPrintExtension
{
    public static string Print<T>(this ICollection<T> collection, bool inline = true)
    {
        string result = string.Empty;
        bool first = true;
        foreach (T element in collection)
        {
            if (first)
            {
                first = false;
            }
            else
            {
                // Separators go only between elements, so an empty collection returns an empty
                // string.
                result += inline ? "," : "\n";
            }
            result += element.ToString();
        }
        return result;
    }
}
