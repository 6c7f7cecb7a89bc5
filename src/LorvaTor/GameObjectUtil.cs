using UnityEngine;

namespace LorvaTor
{
    /// <summary>
    /// Helpers for placing game objects in the hierarchy.
    /// </summary>
    public static class GameObjectUtil
    {
        /// <summary>
        /// Parents aChild under aParent and resets its local position, rotation and scale, so it
        /// sits exactly on the parent.
        /// </summary>
        public static void SetParentToLocalZero(Transform aChild, Transform aParent)
        {
            aChild.SetParent(aParent, false);
            aChild.localPosition = Vector3.zero;
            aChild.localRotation = Quaternion.identity;
            aChild.localScale = Vector3.one;
        }
    }
}
