using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Typed key/value table kept as two parallel lists, the form Unity serializes; the labels of the
/// base name the columns of the editor.
/// </summary>
[Serializable]
public abstract class AbstractSerializableDictionary<TKey, TValue> : SerializableDictionary
{
    [SerializeField]
    private List<TKey> keys = new List<TKey>();
    [SerializeField]
    private List<TValue> values = new List<TValue>();

    protected AbstractSerializableDictionary(string keyName, string valueName, string newKeyName)
        : base(keyName, valueName, newKeyName) { }

    public int Count => keys.Count;

    public bool ContainsKey(TKey aKey) => keys.Contains(aKey);

    /// <summary>
    /// Reading a missing key throws, as a dictionary does; writing one adds it.
    /// </summary>
    public TValue this[TKey aKey]
    {
        get
        {
            int index = keys.IndexOf(aKey);
            if (index < 0)
            {
                throw new KeyNotFoundException(aKey.ToString());
            }
            return values[index];
        }
        set
        {
            int index = keys.IndexOf(aKey);
            if (index < 0)
            {
                keys.Add(aKey);
                values.Add(value);
            }
            else
            {
                values[index] = value;
            }
        }
    }
}
