// Stand-in for UnityEngine.ScriptableObject (Unity engine): a data object; CreateInstance runs its Awake
// and OnEnable, Destroy its OnDisable and OnDestroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        internal static readonly List<ScriptableObject> s_Live = new List<ScriptableObject>();

        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.Awaken();
            return so;
        }

        /// <summary>Registers the object and runs Awake and OnEnable, as Unity does once an instance
        /// (or a loaded asset, after its fields are filled) exists.</summary>
        internal void Awaken()
        {
            s_Live.Add(this);
            Call("Awake");
            Call("OnEnable");
        }

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            Call("OnDisable");
            Call("OnDestroy");
            s_Live.Remove(this);
            m_Destroyed = true;
        }

        private void Call(string method)
        {
            for (Type t = GetType(); t != typeof(ScriptableObject); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m == null) continue;
                try { m.Invoke(this, null); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                return;
            }
        }
    }
}
