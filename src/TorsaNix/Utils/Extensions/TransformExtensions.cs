using UnityEngine;

namespace TorsaNix.Utils.Extensions
{
    public static class TransformExtensions
    {
        /// <summary>
        /// Destroys every child of the transform, as Object.Destroy does: they go at the end of
        /// the frame.
        /// </summary>
        public static void RemoveAllChildren(this Transform transform)
        {
            for (int i = transform.childCount - 1; i >= 0; i--)
                Object.Destroy(transform.GetChild(i).gameObject);
        }
    }
}
