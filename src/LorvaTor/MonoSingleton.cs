using UnityEngine;

namespace LorvaTor
{
    /// <summary>
    /// Base for the managers that live once in the running application: the first instance that
    /// wakes up is the one that <see cref="Instance"/> returns; when none exists yet, one is looked
    /// up in the loaded objects or created on first use.
    /// </summary>
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T m_Instance;

        /// <summary>
        /// <c>True</c> while an instance exists; unlike <see cref="Instance"/> it never creates one,
        /// so it is safe to call during teardown.
        /// </summary>
        public static bool IsInstantiated
        {
            get { return m_Instance != null; }
        }

        /// <summary>
        /// The instance of the singleton, found or created on first use.
        /// </summary>
        public static T Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = FindObjectOfType<T>();
                    if (m_Instance == null)
                    {
                        m_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                }
                return m_Instance;
            }
        }

        protected virtual void Awake()
        {
            if (m_Instance == null)
            {
                m_Instance = (T)this;
            }
        }

        protected virtual void OnDestroy()
        {
            if (m_Instance == this)
            {
                m_Instance = null;
            }
        }
    }
}
