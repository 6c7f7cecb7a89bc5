/*
 * Drives an orthographic camera from mouse-wheel and touch input supplied by the InputManager
 * singleton. Update turns scroll input into a clamped target size and eases the camera's
 * orthographicSize toward it each frame. One-finger drags pan the board through
 * BoardMovementControllerProxy. Two or more touches switch the controller into a zooming state
 * that tracks both finger positions. Listeners are attached in Start and removed in OnDestroy, but
 * every handler and Update return early until Initialize has positioned the camera and set its
 * starting size.
 */
using LorvaTor;
using LorvaTor.InputModule;
using UnityEngine;

public class CameraController : MonoBehaviour
{
	[Header("Positionning")]
	public float InitialZoomDistance = 30f;
    public float MaxZoomOutDistance = 30f;
    public float MaxZoomInDistance = 15f;
    [Header("Camera")]
    public Camera Camera;

	[Header("Movements")]
    public float LerpZoomSpeed = 500f;
    public float ZoomSpeedMultiplier = 5f;

    /// <summary>
    /// Orthographic size that Update eases toward; OnZoom keeps it between MaxZoomInDistance and
    /// MaxZoomOutDistance.
    /// </summary>
    private float m_TargetZoom;
    private bool m_IsZooming;
    private bool m_IsInitialized;
    private Vector2 LastFinger0Position;
    private Vector2 LastFinger1Position;

    private BoardMovementController BoardMovementControllerProxy;

    private void Start()
    {
        if (Camera == null)
        {
            Camera = this.GetComponent<Camera>();
        }

        AttachListeners();
    }

    void Update()
    {
        if (!m_IsInitialized)
        { return; }

        var aCursorScrollDelta = Input.GetAxis("Mouse ScrollWheel");

        if (aCursorScrollDelta  != 0)
        {
            // The scroll value is negated, so scrolling forward lowers the target size; e.g. a
            // delta of 0.1 with the default multiplier of 5 subtracts 0.5.
            OnZoom(aCursorScrollDelta * -ZoomSpeedMultiplier);
        }

        // The blend factor is deltaTime times LerpZoomSpeed; with the default 500 and a 0.016 s
        // frame it is 8, which Mathf.Lerp clamps to 1, so the size reaches the target within one
        // frame.
        Camera.orthographicSize = Mathf.Lerp(Camera.orthographicSize, m_TargetZoom, Time.deltaTime * LerpZoomSpeed);
    }

    private void OnDestroy()
    {
        DetachListeners();
    }

    public void Initialize(Vector3 aCenterFocus)
    {
        m_IsInitialized = true;
        // Only x and z follow the focus point; the camera height is fixed at 10.
        transform.position = new Vector3(aCenterFocus.x, 10, aCenterFocus.z);
        // Setting both values keeps Update from easing away from whatever size the camera had
        // before.
        Camera.orthographicSize = m_TargetZoom = InitialZoomDistance;
    }

    private void AttachListeners()
    {
        InputManager.Instance.OnTouchTrigger += OnTouchHandler;
        InputManager.Instance.OnTouchDownTrigger += OnTouchDownHandler;
        InputManager.Instance.OnTouchUpTrigger += OnTouchUpHandler;
    }

    private void DetachListeners()
    {
        // Unsubscribes only when InputManager reports an instance, so destruction does not reach
        // Instance when none exists.
        if (InputManager.IsInstantiated)
        {
            InputManager.Instance.OnTouchTrigger -= OnTouchHandler;
            InputManager.Instance.OnTouchDownTrigger -= OnTouchDownHandler;
            InputManager.Instance.OnTouchUpTrigger -= OnTouchUpHandler;
        }
    }

    private void OnZoom(float aZoomVelocity)
    {
        // The result is clamped to the range from MaxZoomInDistance up to MaxZoomOutDistance; e.g.
        // a target of 15 plus -0.5 gives max(15, 14.5) = 15.
        m_TargetZoom = Mathf.Min(MaxZoomOutDistance, Mathf.Max(MaxZoomInDistance, aZoomVelocity + m_TargetZoom));
    }

    private void OnTouchHandler(InputData aInputData)
    {
        if (!m_IsInitialized)
        { return; }

        Debug.Log("OnTouchHandler");

        if (m_IsZooming)
        {
            float itialDistance = Vector3.Distance(LastFinger0Position, LastFinger1Position);
            float currentDistance = Vector3.Distance(InputManager.Instance.touches[0].CurrentPosition, InputManager.Instance.touches[1].CurrentPosition);
            float distanceDelta = Vector3.Distance(InputManager.Instance.touches[0].DeltaPosition, InputManager.Instance.touches[1].DeltaPosition);

            Debug.Log("Delta Distance found: " + distanceDelta.ToString());
            Debug.Log("Current Distance found: " + currentDistance.ToString());

            // Stores this call's finger positions so the next call compares against them.
            LastFinger0Position = InputManager.Instance.touches[0].CurrentPosition;
            LastFinger1Position = InputManager.Instance.touches[1].CurrentPosition;
        }
        else if (!aInputData.IsOverUI)
        {
            // The drag delta is negated before it is passed to the board; touches over UI never
            // pan.
            BoardMovementControllerProxy.MoveBoard(aInputData.DeltaPosition * (-1f));
        }
    }

    private void OnTouchDownHandler(InputData aInputData)
    {
        if (!m_IsInitialized)
        { return; }

        // The count comes from Unity's Input.touches, while the positions are read from
        // InputManager's own touch list.
        if (Input.touches.Length >= 2)
        {
            m_IsZooming = true;
            LastFinger0Position = InputManager.Instance.touches[0].CurrentPosition;
            LastFinger1Position = InputManager.Instance.touches[1].CurrentPosition;
        }
    }

    private void OnTouchUpHandler(InputData aInputData)
    {
        if (!m_IsInitialized)
        { return; }

        // Zooming ends once fewer than two touches remain.
        if (m_IsZooming && Input.touches.Length < 2)
        {
            m_IsZooming = false;
        }
    }
}
