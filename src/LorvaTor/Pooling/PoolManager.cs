using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Debug = UnityEngine.Debug;

namespace LorvaTor.Pooling
{
    public class PoolManager : MonoSingleton<PoolManager>
    {
        /// <summary>
        /// Callback invoked when calling the `Clear()` method.
        /// </summary>
        [NonSerialized]
        public UnityEvent OnPoolsCleared = new UnityEvent();

        /// <summary>
        /// Prefab pools are keyed by the prefab's GetInstanceID, named pools by name. The two maps
        /// are separate, so one prefab can back both kinds.
        /// </summary>
        protected Dictionary<int, Pool> m_Pools = new Dictionary<int, Pool>();
        protected Dictionary<string, Pool> m_PoolsByName = new Dictionary<string, Pool>();

        /// <summary>
        /// Destroy all cached objects in every instantiated pool and forget all pools.
        /// </summary>
        public void Clear()
        {
            // Each pool destroys its stacked items first. The map is then replaced rather than
            // modified during the loop.
            foreach (var pair in m_Pools)
            {
                pair.Value.Clear();
            }
            m_Pools = new Dictionary<int, Pool>();

            foreach (var pair in m_PoolsByName)
            {
                pair.Value.Clear();
            }
            m_PoolsByName = new Dictionary<string, Pool>();

            // Listeners run after every pool has been forgotten, so lookups now return null.
            OnPoolsCleared.Invoke();
        }

        /// <summary>
        /// Find a pool based on its prefab.
        /// </summary>
        public Pool GetPool(GameObject aPrefab)
        {
            if (aPrefab == null)
            {
                return null;
            }

            if (m_Pools.ContainsKey(aPrefab.GetInstanceID()))
            {
                return m_Pools[aPrefab.GetInstanceID()];
            }

            return null;
        }

        /// <summary>
        /// Find a pool from a pool instance. Return `null` if not found.
        /// </summary>
        public Pool GetPoolByInstance(GameObject aPooledGameObject)
        {
            if (aPooledGameObject == null)
            {
                return null;
            }

            var poolHandler = aPooledGameObject.GetComponent<PoolInstance>();

            if (poolHandler == null)
            {
                return null;
            }

            if (poolHandler.Prefab == null)
            {
                return null;
            }

            Pool currentPool = null;

            // Instances with a PoolName resolve through the named map. All others resolve through
            // their prefab's ID.
            if (poolHandler.PoolName != null)
            {
                currentPool = GetPoolByName(poolHandler.PoolName);
            }
            else
            {
                var prefabId = poolHandler.Prefab.GetInstanceID();
                if (m_Pools.ContainsKey(prefabId))
                {
                    currentPool = m_Pools[prefabId];
                }
            }

            return currentPool;

        }

        /// <summary>
        /// Create a pool based on the provided prefab and how many instances needs to be pre-spawned.
        /// </summary>
        public Pool CreatePool(GameObject aPrefab, int aItemCount = 0, int aMaxSize = 0)
        {
            if (aPrefab == null)
            {
                return null;
            }

            // If a pool for this prefab already exists, it is returned and aItemCount and aMaxSize
            // are ignored.
            int id = aPrefab.GetInstanceID();
            if (!m_Pools.ContainsKey(id))
            {
                // Each pool gets its own container under the manager's GameObject. The prefab ID
                // in the name keeps prefabs sharing a name apart.
                Transform holder = new GameObject("Pool_" + aPrefab.name + "_" + id).transform;
                holder.SetParent(this.gameObject.transform, false);

                var newPool = new Pool(id, aPrefab, holder, aItemCount, aMaxSize);
                m_Pools.Add(id, newPool);
                return newPool;
            }

            return m_Pools[id];
        }

        public Pool CreatePool<T>(T aPrefabComponent, int aItemCount = 0, int aMaxSize = 0) where T : Component
        {
            return CreatePool(aPrefabComponent.gameObject, aItemCount, aMaxSize);
        }

        public void DestroyPool(Pool aPool)
        {
            // Named pools carry ID -1, so they fall through to the name check.
            if (aPool.ID > -1 && m_Pools.ContainsKey(aPool.ID))
            {
                m_Pools.Remove(aPool.ID);
            }
            else if (!string.IsNullOrEmpty(aPool.Name) && m_PoolsByName.ContainsKey(aPool.Name))
            {
                m_PoolsByName.Remove(aPool.Name);
            }
            else
            {
                Debug.LogError("Pool was not registered: " + aPool);
            }

            // The pool's stacked items are destroyed even if it was not registered.
            aPool.Clear();
        }

        /// <summary>
        /// Create a pool based on the provided prefab and how many instances needs to be pre-spawned.
        /// Use the `PoolInstance.PoolName` property to retreive the instance name, instead of a prefab.
        /// </summary>
        public Pool CreatePoolByName(string aPoolName, GameObject aPrefab, int aItemCount = 0, int aMaxSize = 0)
        {
            // A null or empty name is rejected here, so a named pool always has a usable key.
            if (string.IsNullOrEmpty(aPoolName))
            {
                return null;
            }

            if (aPrefab == null)
            {
                return null;
            }

            if (!m_PoolsByName.ContainsKey(aPoolName))
            {
                Transform holder = new GameObject("Pool_" + aPoolName).transform;
                holder.SetParent(this.gameObject.transform, false);

                var newPool = new Pool(aPoolName, aPrefab, holder, aItemCount, aMaxSize);
                m_PoolsByName.Add(aPoolName, newPool);

                return newPool;
            }

            return null;


        }

        /// <summary>
        /// Find a pool from its name.
        /// </summary>
        public Pool GetPoolByName(string aPoolName)
        {
            // aPoolName must not be null, because Dictionary throws on a null key.
            if (m_PoolsByName.ContainsKey(aPoolName))
            {
                return m_PoolsByName[aPoolName];
            }

            return null;
        }
    }
}
