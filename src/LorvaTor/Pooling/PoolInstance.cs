/*
 * Component that Pool.CreateInstance attaches to every pooled object. It records the source
 * prefab, so pools can recognise their objects, and carries the events Pool raises when the object
 * is activated and recycled.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
namespace LorvaTor.Pooling
{
    /// <summary>
    /// Expose current instance source reference.
    /// Must not be used without `PoolManager`.
    /// </summary>
    public class PoolInstance : MonoBehaviour
    {
        [NonSerialized]
        public GameObject Prefab;

        [NonSerialized]
        public string PoolName;

        public bool DoesBelongsTo(Pool aPool, Type aComponentType = null, bool aPoolRequired = true)
        {
            if (aPool.IsNamedPool)
                return Prefab == aPool.Prefab && aPool.Name == PoolName;
            else return Prefab == aPool.Prefab;
        }

        [NonSerialized]
        public UnityEvent onPoolActivate = new UnityEvent();

        [NonSerialized]
        public UnityEvent onPoolDeactivate = new UnityEvent();

    }
}
