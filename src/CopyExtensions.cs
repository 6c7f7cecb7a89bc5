/*
 * Replaces the contents of a destination dictionary or collection with those of a source. Each
 * method checks src and then dst for null, clears dst, and refills it from src. The Copy overloads
 * store the same values in dst. DeepCopy stores each value's Copy<T>() result instead. The
 * list-valued Copy gives each key its own new list holding the same elements.
 */
using System;
using System.Collections.Generic;

public static class CopyExtensions {
    public static void Copy<TKey, TValue>(this IDictionary<TKey, TValue> dst, IDictionary<TKey, TValue> src) {
        if(src == null) {
            throw new ArgumentNullException("src");
        }
        if(dst == null) {
            throw new ArgumentNullException("dst");
        }

        // Clearing first makes dst end with exactly src's entries. If dst and src are the same
        // instance, this also empties src, so the result is empty.
        dst.Clear();

        foreach(var item in src) {
            dst[item.Key] = item.Value;
        }
    }

    public static void DeepCopy<TKey, TValue>(this IDictionary<TKey, TValue> dst, IDictionary<TKey, TValue> src) where TValue : BaseData {
        if(src == null) {
            throw new ArgumentNullException("src");
        }
        if(dst == null) {
            throw new ArgumentNullException("dst");
        }

        dst.Clear();

        foreach(var item in src) {
            dst[item.Key] = item.Value.Copy<TValue>();
        }
    }

    public static void Copy<T>(this ICollection<T> dst, ICollection<T> src) {
        if(src == null) {
            throw new ArgumentNullException("src");
        }
        if(dst == null) {
            throw new ArgumentNullException("dst");
        }

        dst.Clear();

        foreach(var item in src) {
            dst.Add(item);
        }
    }

    public static void DeepCopy<T>(this ICollection<T> dst, ICollection<T> src) where T : BaseData {
        if(src == null) {
            throw new ArgumentNullException("src");
        }
        if(dst == null) {
            throw new ArgumentNullException("dst");
        }

        dst.Clear();

        foreach(var item in src) {
            dst.Add(item.Copy<T>());
        }
    }

    public static void Copy<TKey, TValue>(this IDictionary<TKey, List<TValue>> dst, IDictionary<TKey, List<TValue>> src) {
        if(src == null) {
            throw new ArgumentNullException("src");
        }
        if(dst == null) {
            throw new ArgumentNullException("dst");
        }

        dst.Clear();

        foreach(var item in src) {
            // A fresh list per key means that editing a destination list leaves the source list
            // unchanged, although the elements are shared.
            List<TValue> valueCopy = new List<TValue>(item.Value.Count);
            Copy(valueCopy, item.Value);
            dst[item.Key] = valueCopy;
        }
    }
}
