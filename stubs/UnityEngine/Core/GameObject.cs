// Stand-in for UnityEngine.GameObject (Unity engine): a named object in a scene holding its components,
// with activation (activeSelf/activeInHierarchy driving Awake/OnEnable/OnDisable), tags and lookups.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private readonly List<Component> m_Components = new List<Component>();
        private bool m_ActiveSelf = true;
        private string m_Tag = "Untagged";
        internal SceneData m_Scene;   // for root objects: the scene holding them; null for an asset (prefab)

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, SceneManager.ActiveSceneData) { }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string aName, SceneData aScene)
        {
            name = aName;
            Attach(new Transform());
            MoveToScene(aScene);
        }

        internal List<Component> ComponentList { get { return m_Components; } }
        internal static List<GameObject> AllLive()
        {
            return SceneManager.Scenes.SelectMany(s => s.m_Roots.ToList()).SelectMany(g => g.transform.SelfAndDescendants()).Select(t => t.gameObject).ToList();
        }
        internal bool IsLive { get { return !m_Destroyed && transform.root.gameObject.m_Scene != null; } }

        public Transform transform { get { return (Transform)m_Components[0]; } }
        public GameObject gameObject { get { return this; } }
        public Scene scene { get { return new Scene(transform.root.gameObject.m_Scene); } }
        /// <summary>
        /// Any int is kept here; Unity accepts only 0 to 31 and reports an error for other values.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted here; Unity throws when the tag is not defined in the project's
        /// tags.
        /// </summary>
        public string tag { get { return m_Tag; } set { m_Tag = value; } }

        #region Activation
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool active { get { return activeInHierarchy; } }
        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool wasActive = activeInHierarchy;
            m_ActiveSelf = value;
            if (wasActive != activeInHierarchy) ActivationChanged(value);
        }

        /// <summary>Runs Awake/OnEnable (becoming active) or OnDisable (becoming inactive) through this object
        /// and its children that follow it.</summary>
        internal void ActivationChanged(bool nowActive)
        {
            if (!IsLive) return;
            foreach (Component c in m_Components.ToList())
            {
                if (m_Destroyed || activeInHierarchy != nowActive) return;   // a script switched it back
                if (c is MonoBehaviour mb && !mb.m_Destroyed) { if (nowActive) mb.OnBecameActive(); else mb.OnBecameInactive(); }
            }
            foreach (Transform child in transform.Children)
                if (child.gameObject.m_ActiveSelf && activeInHierarchy == nowActive) child.gameObject.ActivationChanged(nowActive);
        }
        #endregion

        #region Components
        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            if (c is Transform && m_Components.Count > 0) m_Components[0] = c; else m_Components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            foreach (var req in componentType.GetCustomAttributes(typeof(RequireComponent), true).Cast<RequireComponent>())
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            if (componentType == typeof(RectTransform) || componentType == typeof(Transform))
            {
                if (componentType == typeof(RectTransform) && !(transform is RectTransform)) transform.ReplaceWith(new RectTransform());
                return transform;
            }
            // A component type with DisallowMultipleComponent is still added a second time here,
            // where Unity refuses to add it.
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (c is MonoBehaviour mb && IsLive && activeInHierarchy) mb.OnBecameActive();
            return c;
        }

        internal void RemoveComponent(Component c) { m_Components.Remove(c); }

        public T GetComponent<T>() { return m_Components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return m_Components.FirstOrDefault(type.IsInstanceOfType); }
        public T[] GetComponents<T>() { return m_Components.OfType<T>().ToArray(); }
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(m_Components.OfType<T>()); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return InChildren(includeInactive).SelectMany(g => g.m_Components.OfType<T>()).ToArray();
        }
        public T GetComponentInParent<T>() { return InParents().SelectMany(g => g.m_Components.OfType<T>()).FirstOrDefault(); }

        private IEnumerable<GameObject> InChildren(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (Transform child in transform.Children)
                foreach (GameObject g in child.gameObject.InChildren(includeInactive)) yield return g;
        }

        private IEnumerable<GameObject> InParents()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy) yield return t.gameObject;
        }
        #endregion

        #region Find
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array in this stub, unlike Unity, which
            // throws.
            return AllLive().Where(g => g.m_Tag == tag && g.activeInHierarchy).ToArray();
        }
        #endregion

        #region Scene and destruction
        /// <summary>Moves this root object into a scene (or out of every scene, for null).</summary>
        internal void MoveToScene(SceneData aScene)
        {
            m_Scene?.m_Roots.Remove(this);
            m_Scene = aScene;
            aScene?.m_Roots.Add(this);
        }

        /// <summary>Puts a fresh copy into the world: under the parent, or at the root of the active scene,
        /// and wakes it up as Unity does after Instantiate.</summary>
        internal void Place(Transform parent, bool worldPositionStays)
        {
            if (parent == null) MoveToScene(SceneManager.ActiveSceneData);
            transform.SetParentNoNotify(parent, worldPositionStays);
            if (IsLive && activeInHierarchy) ActivationChanged(true);
        }

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            bool wasActive = IsLive && activeInHierarchy;
            var all = transform.SelfAndDescendants().Select(t => t.gameObject).ToList();
            // As Unity: every script of the hierarchy gets OnDisable before any gets OnDestroy.
            foreach (GameObject g in all)
                foreach (var mb in g.m_Components.OfType<MonoBehaviour>().ToList())
                    if (wasActive && g.activeInHierarchy) mb.OnBecameInactive();
            foreach (GameObject g in all)
                foreach (var mb in g.m_Components.OfType<MonoBehaviour>().ToList())
                    mb.OnDestroyed();
            transform.SetParentNoNotify(null, false);
            MoveToScene(null);
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components) c.m_Destroyed = true;
                g.m_Destroyed = true;
            }
        }
        #endregion
    }
}
