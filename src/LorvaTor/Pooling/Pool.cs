/*
 * Keeps a stack of inactive copies of one prefab and hands them back out, so objects are reused
 * instead of instantiated each time. Both constructors run Init, which needs a prefab and a
 * container Transform and may pre-create items through Warmup. GetInstance pops the stack,
 * skipping destroyed entries, and creates a new object only when the stack runs dry;
 * ActivateInstance then runs the caller's callback, activates the object and raises
 * onPoolActivate. Recycle reverses this, pushing and deactivating the object, or destroying it
 * once the stack already holds MaxSize items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TorsaNix.Utils;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

namespace LorvaTor.Pooling
{
    /// <summary>
    /// This is the main pooled object class.
    /// Use the `PoolExtensions` class instead. 
    /// </summary>
    [Serializable]
    public class Pool
    {
        /// <summary>
        /// PoolManager passes the prefab's GetInstanceID() here; named pools hold NamedPoolId
        /// instead.
        /// </summary>
        public int ID { get; private set; }
        /// <summary>
        /// Set only by the named constructor, so it stays null for ID-keyed pools.
        /// </summary>
        public string Name  { get; private set; }

        /// <summary>
        /// Prefab that would be used as source
        /// </summary>
        [SerializeField]
        [Tooltip("Prefab that would be used as source")]
        public GameObject Prefab;

        /// <summary>
        /// Stack size (maximum amount of the stacked items).
        /// 0 - unlimited
        /// </summary>
        [Tooltip("Stack size (maximum amount of the stacked items).\r\n[0 - unlimited]")]
        public int MaxSize;

        /// <summary>
        /// Counts only idle items waiting in the stack, not those currently handed out. It needs a
        /// valid pool, because m_Stack is created only after Init's checks pass.
        /// </summary>
        public int StackCount { get { return m_Stack.Count; } }

        /// <summary>
        /// Sentinel for name-keyed pools; PoolManager.DestroyPool tests ID &gt; -1 to tell the two
        /// kinds apart.
        /// </summary>
        public const int NamedPoolId = -1;

        public bool IsNamedPool { get { return ID == NamedPoolId; } }

        /// <summary>
        /// False when the prefab or container was null at construction; in that case m_Stack is
        /// never created.
        /// </summary>
        public bool IsValid { get; private set; }

        /// <summary>
        /// Collection that handles pool items placement.
        /// </summary>
        private Stack<PoolInstance> m_Stack;

        /// <summary>
        /// Parent for warmed-up items and for recycled items when reparent is true; PoolManager
        /// creates one per pool as a child of its own object.
        /// </summary>
        private Transform m_Container;

        /// <summary>
        /// Count from the last successful Warmup, after clamping to MaxSize; 0 means Warmup has not
        /// run yet.
        /// </summary>
        private int m_WarmupItemsCount = 0;

        public Pool(int aId, GameObject aPrefab, Transform aContainer, int itemCount = 0, int maxSize = 0)
        {
            ID = aId;
            Prefab = aPrefab;
            MaxSize = maxSize;
            // Shares Init with the named constructor, so validation and warmup behave the same for
            // both kinds.
            Init(aContainer, itemCount);
        }

        public Pool(string aPoolName, GameObject aPrefab, Transform aContainer, int aItemCount = 0, int aMaxSize = 0)
        {
            ID = NamedPoolId;
            Name = aPoolName;
            Prefab = aPrefab;
            MaxSize = aMaxSize;
            Init(aContainer, aItemCount);
        }

        /// <summary>
        /// The order matters: Warmup uses m_Container and m_Stack, so both must be assigned before
        /// it runs. On a failed check the method returns before creating the stack.
        /// </summary>
        private bool Init(Transform aContainer, int aItemCount)
        {
            if (Prefab == null)
            {
                Debug.LogError("Need valid source prefab.");
                // Assigns IsValid and returns the same value in one step.
                return IsValid = false;
            }

            if (aContainer == null)
            {
                Debug.LogError("Need valid pool container");
                return IsValid = false;
            }

            m_Container = aContainer;
            m_Stack = new Stack<PoolInstance>();

            if (aItemCount > 0)
            {
                Warmup(aItemCount);
            }

            return IsValid = true;
        }

        /// <summary>
        /// Create new objects as needed to reach specified amount.
        /// </summary>
        public bool Warmup(int aItemCount)
        {
            // Later calls may only grow the pool. Example: after Warmup(5), Warmup(5) returns
            // false, Warmup(3) warns about 2 fewer and returns false, and Warmup(8) carries on.
            if (m_WarmupItemsCount > 0)
            {
                int delta = aItemCount - m_WarmupItemsCount;

                if (delta == 0) return false;
                else if (delta < 0)
                {
                    Debug.LogWarningFormat("Attempting to warmup {0} less instances than initially for {1}.", (-delta).ToString(), this);
                    return false;                  
                }
            }

            // With MaxSize 4, Warmup(10) logs an error and proceeds as if 4 had been asked for;
            // MaxSize 0 skips this clamp.
            if (MaxSize > 0 && aItemCount > MaxSize)
            {
                Debug.LogErrorFormat("Item count higher than MaxSize of {0} for pool {1}.", MaxSize.ToString(), this);
                aItemCount = MaxSize;
            }

            // Starts at the current stack size so only the shortfall is created. Example: 3 idle
            // items and a request for 8 create 5 more. Items handed out are not counted.
            for (int i = m_Stack.Count; i < aItemCount; i++)
            {
                // The new object is parented under the container in local space. Recycle with
                // reparent false then pushes it and deactivates it.
                Recycle(CreateInstance(m_Container), false);
            }

            // Stores the clamped count, so a later request above MaxSize compares against MaxSize.
            m_WarmupItemsCount = aItemCount;

            return true;
        }

        /// <summary>
        /// Allow to change the pool maximum size. Warmup may be required afterwards.
        /// </summary>
        /// <param name="aMaxSize"></param>
        public void SetMaxSize(int aMaxSize)
        {
            // A pool at 0 (unlimited) accepts any positive limit, but a pool with a limit can
            // never be set back to 0.
            if (aMaxSize < this.MaxSize)
            {
                Debug.LogError("Shrinking pools is not supported");
                return;
            }
            this.MaxSize = aMaxSize;
        }

        /// <summary>
        /// Destroy all cached objects. 
        /// </summary>
        public void Clear()
        {
            // Destroys only idle items in the stack; objects currently handed out are left alone.
            // m_WarmupItemsCount is not reset.
            while (m_Stack.Count > 0)
            {
                var instance = m_Stack.Pop();
                // Entries destroyed elsewhere compare equal to null under Unity's object equality
                // and are simply dropped.
                if (instance == null) continue;
                // Disables the component first, then destroys both the component and its
                // GameObject.
                instance.enabled = false;

                Object.Destroy(instance);
                Object.Destroy(instance.gameObject);
            }
        }

        /// <summary>
        /// Reads TComponent from the ready object into the out parameter, then passes the same
        /// value to the caller's callback. The value is null if the object has no such component.
        /// </summary>
        static void OnGenericInstanceReady<TComponent>(GameObject readyInstance, out TComponent componentInstance, Action<TComponent> onInstanceReady) where TComponent : Component
        {
            componentInstance = readyInstance.GetComponent<TComponent>();

            if (onInstanceReady != null)
            {
                onInstanceReady(componentInstance);
            }
        }

        #region GetInstance<TComponent>()

        /// <summary>
        /// Returns the component of type `TComponent` from the instantiated `Prefab` in world space.
        /// </summary>
        public TComponent GetInstance<TComponent>(Action<TComponent> onInstanceReady = null) where TComponent : Component
        {
            // With no arguments, the object takes the prefab's own position and rotation, has no
            // parent, and keeps its world pose.
            return GetInstance(Prefab.transform.position, Prefab.transform.rotation, null, true, onInstanceReady);
        }

        /// <summary>
        /// Returns the component of type `TComponent` from the instantiated `Prefab`.
        /// </summary>
        public TComponent GetInstance<TComponent>(Transform parent, bool instantiateInWorldSpace = false, Action<TComponent> onInstanceReady = null) where TComponent : Component
        {
            return GetInstance(Prefab.transform.position, Prefab.transform.rotation, parent, instantiateInWorldSpace, onInstanceReady);
        }

        /// <summary>
        /// Returns the component of type `TComponent` from the instantiated `Prefab` at the provided position, rotation, parent and `worldPositionStays` is true.
        /// </summary>
        public TComponent GetInstance<TComponent>(Vector3 position, Quaternion rotation, Transform parent = null, Action<TComponent> onInstanceReady = null) where TComponent : Component
        {
            return GetInstance(position, rotation, parent, true, onInstanceReady);
        }

        /// <summary>
        /// Returns the component of type `TComponent` from the instantiated `Prefab` at the provided position, rotation, parent and `worldPositionStays`.
        /// </summary>
        public TComponent GetInstance<TComponent>(Vector3 position, Quaternion rotation, Transform parent, bool worldPositionStays, Action<TComponent> onInstanceReady = null) where TComponent : Component
        {
            // The lambda below runs synchronously inside ActivateInstance, so componentInstance
            // has been filled in by the time it is returned.
            TComponent componentInstance = default(TComponent);

            GetInstance(position, rotation, parent, worldPositionStays, (readyInstance) =>
            {
                OnGenericInstanceReady<TComponent>(readyInstance, out componentInstance, onInstanceReady);
            });

            return componentInstance;
        }

        #endregion

        #region GetInstance() (GameObject based)

        /// <summary>
        /// Returns the instantiated `Prefab` as `GameObject` in world space.
        /// </summary>
        public GameObject GetInstance(Action<GameObject> onInstanceReady = null)
        {
            return GetInstance(Prefab.transform.position, Prefab.transform.rotation, null, true, onInstanceReady);
        }

        /// <summary>
        /// Returns the instantiated `Prefab` as `GameObject`.
        /// </summary>
        public GameObject GetInstance(Transform parent, bool instantiateInWorldSpace = false, Action<GameObject> onInstanceReady = null)
        {
            return GetInstance(Prefab.transform.position, Prefab.transform.rotation, parent, instantiateInWorldSpace, onInstanceReady);
        }

        /// <summary>
        /// Returns the instantiated `Prefab` at as `GameObject` the provided position and rotation and `worldPositionStays` is true.
        /// </summary>
        public GameObject GetInstance(Vector3 position, Quaternion rotation, Transform parent = null, Action<GameObject> onInstanceReady = null)
        {
            return GetInstance(position, rotation, parent, true, onInstanceReady);
        }

        /// <summary>
        /// Returns the instantiated `Prefab` at as `GameObject` the provided position, rotation, parent and `worldPositionStays`.
        /// </summary>
        public GameObject GetInstance(Vector3 position, Quaternion rotation, Transform parent, bool worldPositionStays, Action<GameObject> onInstanceReady = null)
        {
            PoolInstance instance;

            // Keeps popping until a live entry is found. An emptied stack falls through to create
            // a new object.
            while (m_Stack.Count > 0)
            {
                instance = m_Stack.Pop();

                if (instance == null)
                {
                    // When the prefab carries a BigCardPreview, its card ID is added to the log
                    // line.
                    var bigCardPreview = Prefab?.GetComponent<BigCardPreview>();

                    AsmoLogger.Info("Pool", "The stacked instance for " + Prefab.name + " is not valid! Did something call GameObject.Destoy() ? +" + (bigCardPreview != null ? $"BigCardPreview has Card ID = ({bigCardPreview.CardId})" : ""));
                }
                else
                {
                    var trans = instance.transform;
                    // The world position and rotation are set first. SetParent with
                    // worldPositionStays true keeps that pose; with false, the current local
                    // values carry over to the new parent.
                    trans.position = position;
                    trans.rotation = rotation;
                    trans.SetParent(parent, worldPositionStays);

                    // A reused object may still be under the container if it was recycled without
                    // reparenting; the SetParent above moves it either way.
                    ActivateInstance(instance, onInstanceReady);

                    return instance.gameObject;
                }
            }

            // Objects created here are not checked against MaxSize. The limit applies only when
            // they are recycled.
            instance = CreateInstance(position, rotation, parent, worldPositionStays);

            ActivateInstance(instance, onInstanceReady);

            return instance.gameObject;
        }

        #endregion

        /// <summary>
        /// The callback runs while the object is still inactive, so it can set up state before the
        /// object's OnEnable runs; onPoolActivate fires after activation.
        /// </summary>
        private void ActivateInstance(PoolInstance aInstance, Action<GameObject> onInstanceReady)
        {
            if (onInstanceReady != null)
            {
                onInstanceReady(aInstance.gameObject);
            }

            aInstance.gameObject.SetActive(true);

            aInstance.onPoolActivate.Invoke();
        }

        private PoolInstance CreateInstance()
        {
            return CreateInstance(Prefab.transform.position, Prefab.transform.rotation, null, true);
        }

        private PoolInstance CreateInstance(Transform parent, bool instantiateInWorldSpace = false)
        {
            return CreateInstance(Prefab.transform.position, Prefab.transform.rotation, parent, instantiateInWorldSpace);
        }

        private PoolInstance CreateInstance(Vector3 position, Quaternion rotation, Transform parent = null)
        {
            return CreateInstance(position, rotation, parent, true);
        }

        /// <summary>
        /// The object is instantiated at the world pose, then parented. The PoolInstance is added
        /// if the prefab lacks one, and it is stamped with this pool's prefab so DoesBelongsTo and
        /// PoolManager.GetPoolByInstance can trace the object back.
        /// </summary>
        private PoolInstance CreateInstance(Vector3 position, Quaternion rotation, Transform parent, bool worldPositionStays)
        {
            var instance = Object.Instantiate(Prefab, position, rotation);

            instance.transform.SetParent(parent, worldPositionStays);

            var poolHandler = instance.GetComponent<PoolInstance>();

            if (poolHandler == null) poolHandler = instance.AddComponent<PoolInstance>(); //Every pool item has a PoolInstance component.

            poolHandler.Prefab = Prefab;

            return poolHandler;
        }

        /// <summary>
        /// Requires a PoolInstance on the object, which only objects made through CreateInstance
        /// are sure to have.
        /// </summary>
        public void Recycle(GameObject gameObject, bool reparent)
        {
            if (gameObject == null)
            {
                Debug.LogError("Need valid instance");
                return;
            }

            var poolInstance = gameObject.GetComponent<PoolInstance>();
            if (poolInstance == null)
            {
                Debug.LogError("Instance was not instantiated in pool!");
                return;
            }

            // MaxSize 0 or less means no limit. Example with MaxSize 3: 2 items stacked, so the
            // object is pushed; 3 items stacked, so it is destroyed.
            if (m_Stack.Count < MaxSize || MaxSize <= 0)
            {
                m_Stack.Push(poolInstance);
                // onPoolDeactivate fires before SetActive(false), so listeners still see the
                // object active.
                poolInstance.onPoolDeactivate.Invoke();
                gameObject.SetActive(false);

                // With reparent false, the object stays under whatever parent it had while in use.
                if (reparent)
                {
                    gameObject.transform.SetParent(m_Container, false);
                }
            }
            else
            {
                //Allow to detect if pools are properly configured (in case of warmup)
                Debug.LogWarningFormat("Destroying {0}, stack count: {1}.", gameObject.name, m_Stack.Count.ToString()); 

                // Disables the PoolInstance before destruction, matching what Clear does.
                poolInstance.enabled = false;
                Object.Destroy(gameObject);
            }
        }

        public void Recycle<TComponent>(TComponent pooledComponentInstance, bool reparent) where TComponent : Component
        {
            if (pooledComponentInstance == null)
            {
                Debug.LogError("Need valid instance");
                return;
            }

            Recycle(pooledComponentInstance.gameObject, reparent);
        }

        /// <summary>
        /// aPoolRequired only controls whether failures are logged; the result is the same either
        /// way.
        /// </summary>
        public static bool DoesInstanceBelongsTo(GameObject aPooledGameObject, Pool aPool, Type aComponentType = null, bool aPoolRequired = true)
        {
            var poolInstance = aPooledGameObject.GetComponent<PoolInstance>();

            if (poolInstance == null)
            {
                if (aPoolRequired) Debug.LogErrorFormat("Pool Instance not found for {0}. Was item intanciated using Pooling?", aPooledGameObject);
                return false;
            }

            if (poolInstance.Prefab == null)
            {
                if (aPoolRequired) Debug.LogErrorFormat("Pool prefab is null for {0}.", poolInstance);
                return false;
            }

            // For named pools the match also requires PoolInstance.PoolName to equal the pool's
            // Name.
            if (!poolInstance.DoesBelongsTo(aPool))
            {
                if (aPoolRequired) Debug.LogErrorFormat("Pool instance {0} does not match pool {1}. Prefab should be {2} but received instance for prefab {3}.",
                    poolInstance, aPool, aPool.Prefab, poolInstance.Prefab);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Used in this class's log messages: it shows the name or ID and the prefab name, or only
        /// the base text when there is no prefab.
        /// </summary>
        public override string ToString()
        {
            if (Prefab == null)
                return base.ToString();

            if (IsNamedPool)
                return string.Format("{0} NAME: {1} ({2})", base.ToString(), Name, Prefab.name);
            else return string.Format("{0} ID: {1} ({2})", base.ToString(), ID.ToString(), Prefab.name);
        }
    }
}
