/*
 * Resets transforms to the origin, identity rotation and unit scale, in world or local space.
 */
using UnityEngine;


public static class TransformExtension
{
	public static void Reset(this Transform transform)
	{
		transform.position = Vector3.zero;
		transform.rotation = Quaternion.identity;
		var tempParent = transform.parent;
		// While detached, localScale is world scale; reattaching keeps the world transform, so the
		// object ends at unit world scale.
		transform.parent = null;
		transform.localScale = Vector3.one;
		transform.parent = tempParent;
	}

	public static void ResetLocal(this Transform transform)
	{
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		transform.localScale = Vector3.one;
	}
}
