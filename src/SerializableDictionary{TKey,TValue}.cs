/*
 * Concrete generic subclasses of AbstractSerializableDictionary that pass the key, value and
 * new-key names to the base constructor; the object variant limits values to Unity objects and
 * turns on drawSelection.
 */
using System;
using UnityEngine;

    [Serializable]
    public class SerializableDictionary<TKey, TValue> : AbstractSerializableDictionary<TKey, TValue>
    {
        public SerializableDictionary(string keyName = "Key", string valueName = "Value", string newKeyName = "New Key")
            : base(keyName, valueName, newKeyName) { }
    }

    [Serializable]
    public class SerializableObjectDictionary<TKey, TValue> : AbstractSerializableDictionary<TKey, TValue> where TValue : UnityEngine.Object
    {
        public SerializableObjectDictionary(string keyName = "Key", string valueName = "Value", string newKeyName = "New Key")
            : base(keyName, valueName, newKeyName)
        {
            drawSelection = true;
        }
    }
