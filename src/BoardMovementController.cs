/*
 * Pans a board in the XZ plane. MoveBoard shifts a target position by scaled input and clamps it
 * to bounds set around the start point, and Update eases the transform toward that target every
 * frame. Initialize must run first because it fixes the start point and bounds and turns on the
 * easing. ResetToInitialPosition only moves the target, so the return to the start is eased as
 * well.
 */
using UnityEngine;

public class BoardMovementController : MonoBehaviour {
	[Header("Position roof and ceiling values")] 
	
	public float HorizontalCeilingDelta;
	public float HorizontalFloorDelta;
	public float VerticalCeilingDelta;
	public float VerticalFloorDelta;

	[Header("Movement Speed")]
	
	public float MovementSpeedMultiplier = 10f;
	public float MovementChangeMultiplier = 0.2f;
	
	private Vector3 m_InitialPosition;
	
	private float HorizontalCeiling;
	private float HorizontalFloor;
	private float VerticalCeiling;
	private float VerticalFloor;

	private bool m_IsInitialized;

	private Vector3 m_TargetPosition;

	private void Start() {
	}

	private void Update() {
		if (!m_IsInitialized) return;
		
		// The lerp factor is deltaTime times the speed multiplier, about 0.17 per frame at 60 fps
		// with the default of 10. Vector3.Lerp clamps factors above 1, so a long frame snaps
		// straight to the target.
		transform.position = Vector3.Lerp(transform.position, m_TargetPosition, Time.deltaTime * MovementSpeedMultiplier);
	}

	public void Initialize(Vector3 aInitialPosition) {
		m_InitialPosition = m_TargetPosition = aInitialPosition;

		HorizontalCeiling = m_InitialPosition.x + HorizontalCeilingDelta;
		HorizontalFloor = m_InitialPosition.x + HorizontalFloorDelta;
		VerticalCeiling = m_InitialPosition.z + VerticalCeilingDelta;
		VerticalFloor = m_InitialPosition.z + VerticalFloorDelta;

		m_IsInitialized = true;
	}

	public void MoveBoard(Vector2 aAppendingTranslation) {
		m_TargetPosition +=  new Vector3(aAppendingTranslation.x * MovementChangeMultiplier, 0, aAppendingTranslation.y * MovementChangeMultiplier);
		// Example: with a start x of 0, floor delta -5 and ceiling delta 5, an input x of 10 adds
		// 2 per call, and the target stays between -5 and 5. Y is never changed.
		m_TargetPosition.x = Mathf.Min(HorizontalCeiling, Mathf.Max(HorizontalFloor, m_TargetPosition.x));
		m_TargetPosition.z = Mathf.Min(VerticalCeiling, Mathf.Max(VerticalFloor, m_TargetPosition.z));
	}
	
	public void ResetToInitialPosition() {
		m_TargetPosition = m_InitialPosition;
	}
}
