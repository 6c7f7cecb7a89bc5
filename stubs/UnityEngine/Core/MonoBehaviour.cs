// Stand-in for UnityEngine.MonoBehaviour (Unity engine): the game's scripts. Runs their life-cycle methods,
// found by name as Unity does (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy …),
// and their coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool m_Awoken, m_Started;
        private bool m_OnEnableCalled;

        #region Life cycle
        /// <summary>Finds a method of the game's script by name (any visibility, most derived first).</summary>
        internal static MethodInfo FindMethod(Type type, string name, int paramCount = 0)
        {
            if (s_Methods.TryGetValue((type, name + paramCount), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == paramCount);
            return s_Methods[(type, name + paramCount)] = m;
        }

        internal object Call(string name, params object[] args)
        {
            MethodInfo m = FindMethod(GetType(), name, args.Length);
            if (m == null) return null;
            try { return m.Invoke(this, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal void OnBecameActive()
        {
            if (!m_Awoken) { m_Awoken = true; Call("Awake"); }
            if (m_Destroyed || !isActiveAndEnabled || m_OnEnableCalled) return;
            m_OnEnableCalled = true;
            Call("OnEnable");
        }

        internal void OnBecameInactive()
        {
            if (m_OnEnableCalled) { m_OnEnableCalled = false; Call("OnDisable"); }
            StopAllCoroutines();
        }

        internal void EnabledChanged(bool value)
        {
            if (value) OnBecameActive();
            else if (m_OnEnableCalled) { m_OnEnableCalled = false; Call("OnDisable"); }
        }

        internal void OnDestroyed()
        {
            StopAllCoroutines();
            if (m_Awoken) Call("OnDestroy");
        }

        internal void RunStart()
        {
            m_Started = true;
            if (Call("Start") is IEnumerator routine) StartCoroutine(routine);
        }
        #endregion

        #region Coroutines
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutine.Start(this, routine);
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            object result = value == null ? Call(methodName) : Call(methodName, value);
            // A method name that is not found makes Call return null, so this throws a
            // NullReferenceException ("routine is null") through the overload above. Unity instead
            // logs an error that the coroutine couldn't be started, and does not throw.
            return StartCoroutine((IEnumerator)result);
        }

        public void StopCoroutine(Coroutine routine) { Coroutine.Stop(c => c == routine); }
        public void StopCoroutine(string methodName) { Coroutine.Stop(c => c.m_Owner == this && c.m_MethodName == methodName); }
        public void StopAllCoroutines() { Coroutine.Stop(c => c.m_Owner == this); }
        #endregion

        public static void print(object message) { Debug.Log(message); }
    }
}
