/*
 * Treats key/value string pairs as equal when their keys match, ignoring the values, so a set
 * keeps one pair per key.
 */
using System.Collections.Generic;

public class CustomDictionnaryComparer : IEqualityComparer<KeyValuePair<string, string>>
{
    #region IEqualityComparer implementation
    public bool Equals(KeyValuePair<string, string> x, KeyValuePair<string, string> y)
    {
        // A null key in x makes this call throw.
        return x.Key.Equals(y.Key);
    }

    public int GetHashCode(KeyValuePair<string, string> obj)
    {
        return obj.Key.GetHashCode();
    }
    #endregion
}
