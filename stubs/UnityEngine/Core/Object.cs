// Stand-in for UnityEngine.Object (Unity engine): names, instance ids, Instantiate, deferred Destroy,
// DontDestroyOnLoad and FindObjectOfType on the in-memory scenes; a destroyed object equals null.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private static int s_NextInstanceID;
        private int m_InstanceID = ++s_NextInstanceID;
        private string m_Name = "";
        internal bool m_Destroyed;

        /// <summary>
        /// Reading or setting name on a destroyed object still works in this stub, whereas Unity
        /// throws a MissingReferenceException.
        /// </summary>
        public string name
        {
            get { return this is Component c && c.gameObject != null ? c.gameObject.name : m_Name; }
            set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else m_Name = value; }
        }

        public int GetInstanceID() { return m_InstanceID; }

        internal Object ShallowCopy()
        {
            var copy = (Object)MemberwiseClone();
            copy.m_InstanceID = ++s_NextInstanceID;
            return copy;
        }

        public override string ToString() { return m_Destroyed ? "null" : name + " (" + GetType().FullName + ")"; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && m_Destroyed; }
        public override int GetHashCode() { return m_InstanceID; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.m_Destroyed, bNull = (object)b == null || b.m_Destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }

        #region Instantiate
        public static Object Instantiate(Object original) { return Clone(original, null, false, null); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, null); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Clone(original, parent, instantiateInWorldSpace, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, false, (position, rotation)); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, false, (position, rotation)); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false, null); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, false, (position, rotation)); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Clone(original, parent, false, (position, rotation)); }

        private static Object Clone(Object original, Transform parent, bool worldPositionStays, (Vector3, Quaternion)? placement)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject || original is Component)
            {
                GameObject source = original as GameObject ?? ((Component)original).gameObject;
                var map = new Dictionary<Object, Object>();
                GameObject copy = ObjectCloner.CloneHierarchy(source, map);
                copy.name = source.name + "(Clone)";
                Transform t = copy.transform;
                if (placement.HasValue) { t.position = placement.Value.Item1; t.rotation = placement.Value.Item2; }
                else if (worldPositionStays) { t.position = source.transform.position; t.rotation = source.transform.rotation; }
                copy.Place(parent, placement.HasValue || worldPositionStays);
                return map[original];
            }
            Object clone = ObjectCloner.CloneAsset(original);
            clone.name = original.name + "(Clone)";
            if (clone is ScriptableObject so) so.Awaken();
            return clone;
        }
        #endregion

        #region Destroy
        private static readonly List<(Object obj, float time)> s_PendingDestroys = new List<(Object, float)>();

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            s_PendingDestroys.Add((obj, Time.time + t));
        }

        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// allowDestroyingAssets is ignored here, so an asset is destroyed as readily as a scene
        /// object, whereas Unity refuses to destroy an asset unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (obj == null) return;
            obj.DestroyNow();
        }

        /// <summary>Runs the destroys that are due; called by the frame loop at the end of each frame.</summary>
        internal static void ProcessPendingDestroys()
        {
            var due = s_PendingDestroys.Where(d => d.time <= Time.time).ToList();
            s_PendingDestroys.RemoveAll(d => d.time <= Time.time);
            foreach (var d in due) if (d.obj != null) d.obj.DestroyNow();
        }

        internal static void ClearPendingDestroys() { s_PendingDestroys.Clear(); }

        /// <summary>The objects whose destroy is due at the end of this frame: a script destroyed so gets no more updates.</summary>
        internal static HashSet<Object> DueDestroys()
        {
            return new HashSet<Object>(s_PendingDestroys.Where(d => d.time <= Time.time).Select(d => d.obj), ReferenceEqualityComparer.Instance);
        }

        internal virtual void DestroyNow() { m_Destroyed = true; }
        #endregion

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            if (go.transform.parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
            go.MoveToScene(SceneManagement.SceneManager.DontDestroyOnLoadScene);
        }

        #region Find
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjects(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjects(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type) { return FindObjects(type).ToArray(); }

        private static IEnumerable<Object> FindObjects(Type type)
        {
            foreach (GameObject go in GameObject.AllLive())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.ComponentList)
                    if (type.IsInstanceOfType(c)) yield return c;
            }
            foreach (ScriptableObject so in ScriptableObject.s_Live)
                if (type.IsInstanceOfType(so) && so != null) yield return so;
        }
        #endregion
    }
}
