/*
 * Inspector-configured list of prefabs that WarmUpPools turns into warmed-up pools through
 * PoolExtensions.PoolWarmup. Each entry exposes its prefab, preload count and stack limit through
 * read-only properties, and entries without a prefab are skipped. The component does not call
 * WarmUpPools by itself, so its caller chooses when the pools fill.
 */
using System;
using UnityEngine;
namespace LorvaTor.Pooling
{
    public class PoolWarmer : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("All prefabs that needs to be pooled & warmed up.")]
        public PoolWarmUpData[] poolsToWarmUp;

        public void WarmUpPools()
        {
            for (int i = 0; i < poolsToWarmUp.Length; i++)
            {
                var data = poolsToWarmUp[i];

                // A second entry for the same prefab reaches an existing pool. There, only a
                // larger count or a larger positive limit takes effect.
                if (null != data.Prefab)
                    PoolExtensions.PoolWarmup(data.Prefab, data.WarmupItemCount, data.MaxSize);
            }
        }

        [Serializable]
        public struct PoolWarmUpData
        {
            [SerializeField]
            [Tooltip("The prefab to warm up.")]
            /// <summary>
            /// Prefab needed for pooling process.
            /// </summary>
            private GameObject prefab;
            [SerializeField]
            [Tooltip("The amount of instances to pre-load.")]
            /// <summary>
            /// Amount of the instances of the prefab needed for pooling process to preload.
            /// </summary>
            private int warmUpItemCount;
            /// <summary>
            /// Max size of the list of the pooling GameObjects.
            /// </summary>
            [SerializeField]
            [Tooltip("Stack size (maximum amount of the stacked items).\r\n[0 - unlimited]")]
            private int maxSize;

            public GameObject Prefab
            {
                get
                {
                    return prefab;
                }
            }

            public int WarmupItemCount
            {
                get
                {
                    return warmUpItemCount;
                }
            }

            public int MaxSize
            {
                get
                {
                    return maxSize;
                }
            }

            /// <summary>
            /// maxSize 0 means an unlimited stack, the same as Pool.MaxSize.
            /// </summary>
            public PoolWarmUpData(GameObject prefab, int warmUpItemCount, int maxSize)
            {
                this.prefab = prefab;
                this.warmUpItemCount = warmUpItemCount;
                this.maxSize = maxSize;
            }

            /// <summary>
            /// Copies field by field through the public properties.
            /// </summary>
            public PoolWarmUpData(PoolWarmUpData source)
            : this(source.Prefab, source.WarmupItemCount, source.MaxSize) { }
        }
    }
}
