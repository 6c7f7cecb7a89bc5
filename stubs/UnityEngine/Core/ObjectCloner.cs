// Part of the Unity engine stand-in: the copying behind Object.Instantiate. Copies a GameObject with its
// children and components, and the fields Unity serializes (public or [SerializeField], not
// [NonSerialized], static or readonly); references to objects inside the copy point at their copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        private const BindingFlags k_Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Copies the hierarchy outside every scene (no life cycle runs); the caller places it.</summary>
        internal static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            var pairs = new List<(Object from, Object to)>();
            GameObject copy = CopyObjects(source, null, map, pairs);
            foreach (var (from, to) in pairs) CopyFields(from, to, map);
            return copy;
        }

        private static GameObject CopyObjects(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Object, Object)> pairs)
        {
            var go = new GameObject(source.name, (SceneData)null);
            go.tag = source.tag; go.layer = source.layer;
            go.SetActive(source.activeSelf);
            if (source.transform is RectTransform sourceRect)
            {
                var rect = new RectTransform();
                go.transform.ReplaceWith(rect);
                rect.CopyRect(sourceRect);
            }
            Transform t = go.transform;
            if (parent != null) t.SetParentNoNotify(parent, false);
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = t;
            foreach (Component c in source.ComponentList.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                if (c is Behaviour b) ((Behaviour)copy).enabled = b.enabled;
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (Transform child in source.transform.Children) CopyObjects(child.gameObject, t, map, pairs);
            return go;
        }

        /// <summary>Copies an asset: a ScriptableObject field by field, another object as it is.</summary>
        internal static Object CloneAsset(Object original)
        {
            // A non-ScriptableObject asset is copied shallowly in this stub, so its reference-type
            // fields stay shared with the original, whereas Unity's Instantiate gives the copy its
            // own data.
            if (!(original is ScriptableObject)) return original.ShallowCopy();
            var copy = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, copy, new Dictionary<Object, Object>());
            return copy;
        }

        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth = 0)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(k_Fields))
                    if (IsSerialized(f)) f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map, depth));
        }

        private static bool IsSerialized(FieldInfo f)
        {
            return !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false)
                && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerializable(f.FieldType);
        }

        private static bool IsSerializable(Type t)
        {
            if (Nullable.GetUnderlyingType(t) != null) return false;
            // Every value type counts as serializable here, so a custom struct without
            // [Serializable] is copied into the clone, whereas Unity does not serialize such a
            // struct and leaves that field at its default.
            if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly;
        }

        private static object CopyValue(object value, Type type, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                case null:   // Unity's serialization leaves no null string, array, list or serializable class
                    if (type == typeof(string)) return "";
                    if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
                    return typeof(Object).IsAssignableFrom(type) || depth > 10 ? null : New(type);
                case Object o: return map.TryGetValue(o, out Object copy) ? copy : o;
                case string _: return value;
                case Array a:
                    Type element = type.GetElementType();
                    Array array = Array.CreateInstance(element, a.Length);
                    for (int i = 0; i < a.Length; i++) array.SetValue(CopyValue(a.GetValue(i), element, map, depth), i);
                    return array;
                case IList list when type.IsGenericType:
                    Type item = type.GetGenericArguments()[0];
                    var newList = (IList)Activator.CreateInstance(type);
                    foreach (object v in list) newList.Add(CopyValue(v, item, map, depth));
                    return newList;
            }
            // A serializable struct is copied field by field, so its references inside the hierarchy are remapped too.
            Type valueType = value.GetType();
            if ((valueType.IsValueType && (valueType.IsPrimitive || valueType.IsEnum || !valueType.IsDefined(typeof(SerializableAttribute), false))) || depth > 10) return value;
            object instance = New(value.GetType());
            CopyFields(value, instance, map, depth + 1);
            return instance;
        }

        private static object New(Type t)
        {
            return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
        }
    }
}
