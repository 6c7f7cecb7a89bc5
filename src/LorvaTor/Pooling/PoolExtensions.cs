/*
 * Extension methods that route pooling calls on a prefab, or on a prefab component, through the
 * PoolManager singleton. Pools are looked up by the prefab's instance ID, or by a string for named
 * pools. A missing pool is created on first use with no warmup and no size limit, and the returned
 * Pool does the actual reuse. Each shorter overload fills in the prefab's own position and
 * rotation and forwards to the full overload. PoolRecycle finds the owning pool from the object's
 * PoolInstance and returns the object to it.
 */
using System;
using UnityEngine;
using TorsaNix.Foundation;
namespace LorvaTor.Pooling
{
    /// <summary>
    /// Helpers to fetch items from current instance of `PoolManager` class.
    /// </summary>
    public static class PoolExtensions
    {
        /// <summary>
        /// Creates a pool if required based on a provided prefab and add the number of instance asked. 
        /// </summary>
        public static Pool PoolWarmup<TComponent>(this TComponent prefabComponent, int instanceCount, int maxSize = 0) where TComponent : Component
        {
            // Uses the component's GameObject as the key, so both forms share one pool per prefab.
            return PoolWarmup(prefabComponent.gameObject, instanceCount, maxSize);
        }

        /// <summary>
        /// Creates a pool if required based on a provided prefab and add the number of instance asked. 
        /// </summary>
        public static Pool PoolWarmup(this GameObject prefab, int instanceCount, int maxSize = 0)
        {
            // For an existing pool, maxSize is applied only when positive, and SetMaxSize still
            // rejects a smaller value. Warmup then ignores a count no larger than the previous
            // one.
            Pool pool = PoolManager.Instance.GetPool(prefab);

            if (pool != null)
            {
                Debug.LogWarning("Pool already exists for " + prefab);

                if (maxSize > 0) pool.SetMaxSize(maxSize);

                pool.Warmup(instanceCount);
            }
            else
            {
                // CreatePool builds the pool and warms it up right away with instanceCount items.
                pool = PoolManager.Instance.CreatePool(prefab, instanceCount, maxSize);
            }

            return pool;
        }

        public static TComponent PoolInstantiate<TComponent>(this TComponent prefabComponent, Action<TComponent> onInstanceReady = null) where TComponent : Component
        {
            // The default pose comes from the prefab component's own transform, with no parent,
            // and keeps its world pose.
            return PoolInstantiate(prefabComponent, prefabComponent.transform.position, prefabComponent.transform.rotation, null, true, onInstanceReady);
        }

        public static TComponent PoolInstantiate<TComponent>(this TComponent prefabComponent, Transform parent, bool instantiateInWorldSpace = false, Action<TComponent> onInstanceReady = null) where TComponent : Component
        {
            return PoolInstantiate(prefabComponent, prefabComponent.transform.position, prefabComponent.transform.rotation, parent, instantiateInWorldSpace, onInstanceReady);
        }

        public static TComponent PoolInstantiate<TComponent>(this TComponent prefabComponent, Vector3 position, Quaternion rotation, Transform parent = null, Action<TComponent> onInstanceReady = null) where TComponent : Component
        {
            return PoolInstantiate(prefabComponent, position, rotation, parent, true, onInstanceReady);
        }

        public static TComponent PoolInstantiate<TComponent>(this TComponent prefabComponent, Vector3 position, Quaternion rotation, Transform parent, bool worldPositionStays, Action<TComponent> onInstanceReady = null) where TComponent : Component
        {
            // The lookup key is the instance ID of the prefab's GameObject, the same key
            // CreatePool registers under.
            var pool = PoolManager.Instance.GetPool(prefabComponent.gameObject);

            if (pool == null)
            {
                // A pool created here is empty and unlimited; the first instance is made on demand
                // by GetInstance.
                pool = PoolManager.Instance.CreatePool(prefabComponent);
            }

            // CreatePool returns null only for a null prefab. In that case the callback still runs
            // once, with default, and default is returned.
            if (pool != null)
            {
                // Resolves to Pool's generic GetInstance, which returns the TComponent on the
                // pooled object.
                return pool.GetInstance(position, rotation, parent, worldPositionStays, onInstanceReady);
            }
            else if (onInstanceReady != null)
            {
                onInstanceReady(default(TComponent));
            }

            return default(TComponent);
        }

        public static GameObject PoolInstantiate(this GameObject prefab, Action<GameObject> onInstanceReady = null)
        {
            return PoolInstantiate(prefab, prefab.transform.position, prefab.transform.rotation, null, true, onInstanceReady);
        }

        public static GameObject PoolInstantiate(this GameObject prefab, Transform parent, bool instantiateInWorldSpace = false, Action<GameObject> onInstanceReady = null)
        {
            return PoolInstantiate(prefab, prefab.transform.position, prefab.transform.rotation, parent, instantiateInWorldSpace, onInstanceReady);
        }

        public static GameObject PoolInstantiate(this GameObject prefab, Vector3 position, Quaternion rotation, Transform parent = null, Action<GameObject> onInstanceReady = null)
        {
            return PoolInstantiate(prefab, position, rotation, parent, true, onInstanceReady);
        }

        public static GameObject PoolInstantiate(this GameObject prefab, Vector3 position, Quaternion rotation, Transform parent, bool worldPositionStays, Action<GameObject> onInstanceReady = null)
        {
            // The same flow as the generic version, keyed on the GameObject prefab directly.
            var pool = PoolManager.Instance.GetPool(prefab);

            if (pool == null)
            {
                pool = PoolManager.Instance.CreatePool(prefab);
            }

            if (pool != null)
            {
                return pool.GetInstance(position, rotation, parent, worldPositionStays, onInstanceReady);
            }
            else if (onInstanceReady != null)
            {
                // Without a pool, the callback receives null once, and the method returns null.
                onInstanceReady(null);
            }

            return null;
        }

        #region Named Pool

        public static TComponent PoolInstantiateByName<TComponent>(this TComponent prefabComponent, string poolName, Action<TComponent> onInstanceReady = null) where TComponent : Component
        {
            return PoolInstantiateByName(prefabComponent, poolName, prefabComponent.transform.position, prefabComponent.transform.rotation, null, true, onInstanceReady);
        }

        public static TComponent PoolInstantiateByName<TComponent>(this TComponent prefabComponent, string poolName, Transform parent, bool instantiateInWorldSpace = false, Action<TComponent> onInstanceReady = null) where TComponent : Component
        {
            return PoolInstantiateByName(prefabComponent, poolName, prefabComponent.transform.position, prefabComponent.transform.rotation, parent, instantiateInWorldSpace, onInstanceReady);
        }

        public static TComponent PoolInstantiateByName<TComponent>(this TComponent prefabComponent, string poolName, Vector3 position, Quaternion rotation, Transform parent = null, Action<TComponent> onInstanceReady = null) where TComponent : Component
        {
            return PoolInstantiateByName(prefabComponent, poolName, position, rotation, parent, true, onInstanceReady);
        }

        public static TComponent PoolInstantiateByName<TComponent>(this TComponent prefabComponent, string poolName, Vector3 position, Quaternion rotation, Transform parent, bool worldPositionStays, Action<TComponent> onInstanceReady = null) where TComponent : Component
        {
            // Named pools are found by name alone. The prefab is used only when the pool is first
            // created, so an existing name returns objects of that pool's original prefab.
            var pool = PoolManager.Instance.GetPoolByName(poolName);

            if (pool == null)
            {
                // CreatePoolByName returns null for an empty name or a null prefab, which leads to
                // the default result below.
                pool = PoolManager.Instance.CreatePoolByName(poolName, prefabComponent.gameObject);
            }

            if (pool != null)
            {
                return pool.GetInstance(position, rotation, parent, worldPositionStays, onInstanceReady);
            }
            else if (onInstanceReady != null)
            {
                onInstanceReady(default(TComponent));
            }

            return default(TComponent);
        }

        public static GameObject PoolInstantiateByName(this GameObject prefab, string poolName, Action<GameObject> onInstanceReady = null)
        {
            return PoolInstantiateByName(prefab, poolName, prefab.transform.position, prefab.transform.rotation, null, true, onInstanceReady);
        }

        public static GameObject PoolInstantiateByName(this GameObject prefab, string poolName, Transform parent, bool instantiateInWorldSpace = false, Action<GameObject> onInstanceReady = null)
        {
            return PoolInstantiateByName(prefab, poolName, prefab.transform.position, prefab.transform.rotation, parent, instantiateInWorldSpace, onInstanceReady);
        }

        public static GameObject PoolInstantiateByName(this GameObject prefab, string poolName, Vector3 position, Quaternion rotation, Transform parent = null, Action<GameObject> onInstanceReady = null)
        {
            return PoolInstantiateByName(prefab, poolName, position, rotation, parent, true, onInstanceReady);
        }

        public static GameObject PoolInstantiateByName(this GameObject prefab, string poolName, Vector3 position, Quaternion rotation, Transform parent, bool worldPositionStays, Action<GameObject> onInstanceReady = null)
        {
            var pool = PoolManager.Instance.GetPoolByName(poolName);

            if (pool == null)
            {
                // GameObject counterpart of the named lookup above; the prefab matters only if the
                // name is new.
                pool = PoolManager.Instance.CreatePoolByName(poolName, prefab);
            }

            if (pool != null)
            {
                return pool.GetInstance(position, rotation, parent, worldPositionStays, onInstanceReady);
            }
            else if (onInstanceReady != null)
            {
                onInstanceReady(null);
            }

            return null;
        }

        #endregion

        /// <summary>
        /// GetPoolByInstance follows PoolInstance.PoolName when it is set, and the prefab's
        /// instance ID otherwise. It returns null when the object has no PoolInstance or no stamped
        /// prefab.
        /// </summary>
        public static void PoolRecycle<TComponent>(this TComponent poolInstance, bool reparent) where TComponent : Component
        {
            Pool pool = PoolManager.Instance.GetPoolByInstance(poolInstance.gameObject);

            if (pool == null)
            {
                Debug.LogErrorFormat("Pool not found for {0} component: {1} was instance created in pool? Maybe the instance belong to a named pool?", poolInstance.gameObject, poolInstance);
                return;
            }

            // Resolves to Pool's generic Recycle, which checks the component and forwards its
            // GameObject.
            pool.Recycle(poolInstance, reparent);
        }

        public static void PoolRecycle(this GameObject poolInstance, bool reparent)
        {
            Pool pool = PoolManager.Instance.GetPoolByInstance(poolInstance);

            if (pool == null)
            {
                Debug.LogErrorFormat("Pool not found for {0}.", poolInstance);
                return;
            }

            // Pool.Recycle still deactivates or destroys the object depending on that pool's
            // MaxSize.
            pool.Recycle(poolInstance, reparent);
        }

    }
}
