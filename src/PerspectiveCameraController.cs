/*
 * Drives a perspective camera over the planet from mouse input. Input moves only a target
 * transform: the scroll wheel zooms it, dragging pans it, and a pinch path adjusts it together
 * with an orthographic camera's size. Each LateUpdate then eases the real camera toward that
 * target. Tweened zoom-out and move-to sequences also drive the target and suspend HandlePCInput
 * until they end. With planet shift enabled, mouse motion sets a target rotation that the planet
 * eases toward once the camera settles.
 */
using DG.Tweening;
using LorvaTor;
using LorvaTor.InputModule;
using UnityEngine;

public class PerspectiveCameraController : MonoBehaviour
{
    /// <summary>
    /// Set through LockZoom; when true, both scroll zoom and the pinch path are skipped.
    /// </summary>
    private bool m_IsZoomLocked = false;
    /// <summary>
    /// Set by both tween methods and cleared only by their final callbacks; while it is true,
    /// LateUpdate skips HandlePCInput.
    /// </summary>
    private bool m_ZoomAnimationOngoing = false;

    /// <summary>
    /// Rotation the planet eases toward; HandleInputForPlanetRotation writes it.
    /// </summary>
    private Quaternion m_targetRot = Quaternion.identity;

    /// <summary>
    /// Screen bounds captured once in Start; HandlePCInput ignores the mouse outside them.
    /// </summary>
    private Rect m_ScreenRect;


    [Header("Positioning")]
    public float MovementSpeed = 250;
    public int MaxMovementX = 50;
    public int MaxMovementY = 30;

    [Header("Zoom")]
    public float ZoomSpeedMultiplier = 10;
    public float ZoomAcceleration = 5;
    /// <summary>
    /// These limits work as thresholds: ZoomOut acts only above MaxZoomOutDistance and ZoomIn only
    /// below MaxZoomInDistance, and each then clamps z back to its limit.
    /// </summary>
    public float MaxZoomOutDistance = 300f;
    public float MaxZoomInDistance = 200;
    private const int MAX_ZOOM_SPEED = 5;


    [Header("Rotation Controls")]
    public float XAngleMin = -5;
    public float XAngleMax = 5;
    public float YAngleMin = -5;
    public float YAngleMax = 5;
    public float RotationSpeed = 1;

    [Header("Camera")]
    public Camera _camera;
    public Transform _camTarget;
    public Camera _orthoCamera;
    public Vector3 ZoomOutPosition;
    public Transform Planet;

    /// <summary>
    /// Ortho size read in Start; the pinch caps the size at this value and both tweens reset to it.
    /// </summary>
    private float orthographicSizeBase;
    private const float RATIO_MULTIPLIER = 1.5f;
    private const float ZOOM_SPEED_MULTIPLIER = 4f;
    /// <summary>
    /// Divisor in the drag pan scale; at z equal to MaxZoomOutDistance, drag deltas shrink to one
    /// eighth.
    /// </summary>
    private const float ZOOM_IMPACT = 8f;

    // for zoom with 2 fingers
    private Vector2?[] oldTouchPositions = {
        null,
        null
    };
    /// <summary>
    /// Element 0 set with element 1 null means a drag is under way, both set means pinch state, and
    /// both null means the button was released. The vector and distance keep the previous pinch
    /// frame for the size ratio.
    /// </summary>
    private Vector2 oldTouchVector;
    private float oldTouchDistance;
    /// <summary>
    /// Distance along the mouse ray to the point that ZoomIn pulls the target toward.
    /// </summary>
    public float RayDistance = 200;

    private void Start()
    {
		AttachListeners();
        // Registers itself with the game; the Game must already exist here because it is
        // dereferenced without a check.
        MonoSingleton<GameManager>.Instance.Game.CameraController = this;
        m_ScreenRect = new Rect(0f, 0f, (float)Screen.width, (float)Screen.height);
        orthographicSizeBase = _orthoCamera.orthographicSize;
    }

    private void OnDestroy()
    {
        // Checks IsInstantiated before touching each singleton, so teardown still works after a
        // manager is gone.
        if (MonoSingleton<GameManager>.IsInstantiated)
        {
            if (MonoSingleton<GameManager>.Instance.Game != null)
            {
                MonoSingleton<GameManager>.Instance.Game.CameraController = null;
            }
        }

        DetachListeners();
    }

	private void AttachListeners()
	{
		MonoSingleton<InputManager>.Instance.OnTouchDownTrigger += OnTouchDownHandler;
	}
	
	private void DetachListeners()
	{
        if (MonoSingleton<InputManager>.IsInstantiated)
        {
            MonoSingleton<InputManager>.Instance.OnTouchDownTrigger -= OnTouchDownHandler;
        }
	}
	
    /// <summary>
    /// Runs after other updates so the camera follows the target moved this frame; with no game, no
    /// HUD or an open overlay nothing moves.
    /// </summary>
    private void LateUpdate()
    {
        if (MonoSingleton<GameManager>.Instance.Game == null || MonoSingleton<GameManager>.Instance.Game.HUD == null || MonoSingleton<GameManager>.Instance.Game.HUD.IsOverlayEnabled())
        {
            return;
        }

        if (!m_ZoomAnimationOngoing)
        {
            HandlePCInput();
        }
       
        ManagePlanetMovement();

        Vector3 targetWorldPos = new Vector3(_camTarget.localPosition.x, _camTarget.localPosition.y, _camTarget.localPosition.z);
        // With z 270 and limit 300 the factor is 0.9, above 0.75, so the rate is
        // deltaTime*5/1.5*0.9 = 3*deltaTime; at z 150 the factor is 0.5 and the rate is
        // 2.5*deltaTime.
        float currentProportionalZ = (_camTarget.localPosition.z / MaxZoomOutDistance);
        if (currentProportionalZ > 0.75f)
        {
            _camera.transform.localPosition = Vector3.Lerp(_camera.transform.localPosition, targetWorldPos, Time.deltaTime * ZoomAcceleration / RATIO_MULTIPLIER * currentProportionalZ);
        }
        else
        {
            _camera.transform.localPosition = Vector3.Lerp(_camera.transform.localPosition, targetWorldPos, Time.deltaTime * ZoomAcceleration * currentProportionalZ);
        }


        // A second ease on z alone, at rate deltaTime*7.5 with the defaults, makes depth converge
        // faster than x and y.
        Vector3 targetWorldPosDistance = new Vector3(_camera.transform.localPosition.x, _camera.transform.localPosition.y, _camTarget.localPosition.z);
        _camera.transform.localPosition = Vector3.Lerp(_camera.transform.localPosition, targetWorldPosDistance, Time.deltaTime * ZoomAcceleration * RATIO_MULTIPLIER);

        if (MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.DoEnablePlanetShift)
        {
            // The planet turns only once the camera is within 1 unit of its target, so rotation
            // waits for zoom and pan to settle.
            if (Vector3.Distance(_camera.transform.localPosition, _camTarget.localPosition) < 1f)
            {
                Planet.localRotation = Quaternion.Lerp(Planet.localRotation, m_targetRot, Time.deltaTime);
            }
        }
    }

    public void LockZoom(bool aLock)
    {
        m_IsZoomLocked = aLock;
    }
    
	/// <summary>
	/// Angles above 180 are wrapped negatives, so they are clamped from 360 + min: with min -5, 358
	/// stays and 340 becomes 355. Other angles are capped at max, so 12 with max 5 becomes 5.
	/// </summary>
	float ClampAngle(float angle, float min, float max)
    {
        if (angle > 180)
        {
            angle = Mathf.Clamp(angle, 360 + min, 370);
        }
        else
        {
            angle = Mathf.Clamp(angle, -10, max);
        }

        return angle;
    }

    private void HandlePCInput()
    {
        if (!m_ScreenRect.Contains(Input.mousePosition))
            return;

        // Scroll takes priority: rotation input is read only when there is no scroll or when zoom
        // lock or UI blocks it.
        float scrollWheelVal = Input.GetAxis("Mouse ScrollWheel");
        if (scrollWheelVal != 0f && !m_IsZoomLocked && !MonoSingleton<InputManager>.Instance.IsOverUI())
        {
            // ZoomOut is called only while the camera itself is beyond MaxZoomOutDistance. The 0.5
            // and 1.5 velocities make a zoom-in step three times stronger than a zoom-out step.
            if (scrollWheelVal < 0 && _camera.transform.localPosition.z > MaxZoomOutDistance)
            {
                ZoomOut(0.5f);
            }
            if (scrollWheelVal > 0 && _camera.transform.localPosition.z < MaxZoomInDistance)
            {
                ZoomIn(1.5f, Input.mousePosition);
            }
        }
        else if(MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.DoEnablePlanetShift)
        {
            HandleInputForPlanetRotation();
        }
    }

    private void OnDisablePlanetShift(bool aValue)
    {
        if (aValue && Planet != null)
        {
            Planet.localRotation = Quaternion.identity;
        }
    }
    
    /// <summary>
    /// Adds mouse motion to the stored rotation. Mouse Y drives pitch (euler x) within the XAngle
    /// limits, and Mouse X drives yaw (euler y) within the YAngle limits.
    /// </summary>
    private void HandleInputForPlanetRotation()
    {
        var xAngle = m_targetRot.eulerAngles.y + Input.GetAxis ("Mouse X") * RotationSpeed;
        var yAngle = m_targetRot.eulerAngles.x + Input.GetAxis("Mouse Y") * RotationSpeed;
        yAngle = ClampAngle(yAngle, XAngleMin, XAngleMax);
        xAngle = ClampAngle(xAngle, YAngleMin, YAngleMax);

        Quaternion targetRotation = Quaternion.identity;
        targetRotation.eulerAngles = new Vector3(yAngle, xAngle, 0);
        m_targetRot = targetRotation;
    }
    
    /// <summary>
    /// Resets the ortho size and tweens the target, not the camera, to ZoomOutPosition with in-out
    /// quad easing. It then clears the animation flag and calls the callback. With the default
    /// duration of 0, the move is instant.
    /// </summary>
    public Sequence CompleteZoomOut(float aTweenDuration = 0f, System.Action aOnConmpleteZoomOut = null)
    {
        m_ZoomAnimationOngoing = true;
        _orthoCamera.orthographicSize = orthographicSizeBase;

        var seq = DOTween.Sequence();
        seq.Append(_camTarget.DOLocalMove(ZoomOutPosition, aTweenDuration).SetEase(Ease.InOutQuad));
        seq.AppendCallback(() =>
        {
            m_ZoomAnimationOngoing = false;
            if (aOnConmpleteZoomOut != null)
            {
                aOnConmpleteZoomOut();
            }
        });

        return seq;
    }
    
    /// <summary>
    /// Snaps the target to ZoomOutPosition within 50 units; otherwise it lerps by
    /// velocity*ZoomSpeedMultiplier*deltaTime, about 0.083 at 60 fps with velocity 0.5. Afterwards
    /// z is kept at or above MaxZoomOutDistance.
    /// </summary>
    void ZoomOut(float aZoomVelocity)
    {
        if (_camTarget.localPosition.z > MaxZoomOutDistance)
        {
            if (Vector3.Distance (ZoomOutPosition, _camTarget.localPosition) < 50)
            {
                _camTarget.localPosition = ZoomOutPosition;
            } 
            else 
            {
                _camTarget.localPosition = Vector3.Lerp(_camTarget.localPosition, ZoomOutPosition, aZoomVelocity * ZoomSpeedMultiplier * Time.deltaTime);
            }
            if(_camTarget.localPosition.z < MaxZoomOutDistance)
            {
                _camTarget.localPosition = new Vector3(_camTarget.localPosition.x, _camTarget.localPosition.y, MaxZoomOutDistance);           
            }
        }
    }

    public void ZoomIn(float aZoomVelocity, Vector3 aMousePosition)
    {
        if (_camTarget.localPosition.z < MaxZoomInDistance)
        {
            // Pulls the target in world space toward a point along the ray through the cursor, so
            // zooming heads where the mouse points.
            Ray ray = _camera.ScreenPointToRay(aMousePosition);
            Vector3 direction = ray.GetPoint(RayDistance);
            _camTarget.position = Vector3.Lerp(_camTarget.position, direction, aZoomVelocity * ZoomSpeedMultiplier * Time.deltaTime);
			
            if (_camTarget.localPosition.z > MaxZoomInDistance)
            {
                _camTarget.localPosition = new Vector3 (_camTarget.localPosition.x, _camTarget.localPosition.y, MaxZoomInDistance);
            }
        }
    }

    public Sequence MoveToSequence(Vector3 aMoveToPos, float aTweenDuration = 0f, System.Action aOnCompleteZoomOut = null)
    {
        // Clamps x and y to the same box that LimitPlanetMovement uses, then tweens the target's
        // world position, whereas CompleteZoomOut tweens local position.
        aMoveToPos.x = Mathf.Clamp(aMoveToPos.x, -MaxMovementX, MaxMovementX);
        aMoveToPos.y = Mathf.Clamp(aMoveToPos.y, -MaxMovementY, MaxMovementY);
        // z is kept between the two zoom limits, whichever of them is the lower.
        aMoveToPos.z = Mathf.Clamp(aMoveToPos.z, Mathf.Min(MaxZoomOutDistance, MaxZoomInDistance), Mathf.Max(MaxZoomOutDistance, MaxZoomInDistance));
        m_ZoomAnimationOngoing = true;

        _orthoCamera.orthographicSize = orthographicSizeBase;

        var seq = DOTween.Sequence();
        seq.Append(_camTarget.DOMove(aMoveToPos, aTweenDuration));
        seq.AppendCallback(() =>
        {
            m_ZoomAnimationOngoing = false;
            if (aOnCompleteZoomOut != null)
            {
                aOnCompleteZoomOut();
            }
        });

        return seq;
    }

    private Vector2 GetPosition(int touchId) {
        // Both ids read the mouse position.
        return Input.mousePosition;
    }

    /// <summary>
    /// Clamps world x to ±MaxMovementX and y to ±MaxMovementY while keeping z; with the defaults
    /// these are -50..50 and -30..30.
    /// </summary>
    private void LimitPlanetMovement() {
        float x = _camTarget.position.x;
        float y = _camTarget.position.y;

        x = Mathf.Clamp(x, -MaxMovementX, MaxMovementX);
        y = Mathf.Clamp(y, -MaxMovementY, MaxMovementY);
        _camTarget.position = new Vector3(x, y, _camTarget.position.z);
    }

    private void ManagePlanetMovement() {
        // Releasing the button clears both stored points so the next press starts fresh.
        if (Input.GetMouseButtonUp(0)) {
            oldTouchPositions[0] = null;
            oldTouchPositions[1] = null;
        }

        if (Input.GetMouseButton(0) && !MonoSingleton<InputManager>.Instance.IsOverUI()) {
            // The first pressed frame, or the first after pinch state, only records the start
            // point; panning begins on the next frame.
            if (!oldTouchPositions[0].HasValue || oldTouchPositions[1].HasValue) {
                oldTouchPositions[0] = GetPosition(0);
                oldTouchPositions[1] = null;
            } else {
                Vector2 startPoint = GetPosition(0);
                // A jump over 100 pixels is halved by moving to the midpoint, which damps sudden
                // mouse jumps.
                if (Vector2.Distance(oldTouchPositions[0].Value, startPoint) > 100) {
                    startPoint = Vector2.Lerp(oldTouchPositions[0].Value, startPoint, 0.5f);
                }

                // Old minus new moves the target against the drag, scaled by
                // z/(MaxZoomOutDistance*8): at z 300, a 40-pixel drag moves 5 units.
                Vector2? delta = oldTouchPositions[0] - startPoint;
                float currentProportionalFactor = (_camTarget.localPosition.z / (MaxZoomOutDistance * ZOOM_IMPACT));
                delta *= currentProportionalFactor;

                _camTarget.localPosition += _camTarget.TransformDirection(delta.Value);
                if (_camTarget.localPosition.z < MaxZoomOutDistance) {
                    _camTarget.localPosition = new Vector3(_camTarget.localPosition.x, _camTarget.localPosition.y, MaxZoomOutDistance);
                }
                oldTouchPositions[0] = startPoint;
                LimitPlanetMovement();
            }
            // While the button is held, the pinch path is skipped for the frame.
            return;
        }

        if(!m_IsZoomLocked)
        {
            // The first pinch frame only records both points and their distance.
            if (!oldTouchPositions[1].HasValue) {
                oldTouchPositions[0] = GetPosition(0);
                oldTouchPositions[1] = GetPosition(1);
                oldTouchVector = (Vector2) (oldTouchPositions[0] - oldTouchPositions[1]);
                oldTouchDistance = oldTouchVector.magnitude;
            } else {
                Vector2 screen = new Vector2(_orthoCamera.pixelWidth, _orthoCamera.pixelHeight);

                Vector2[] newTouchPositions = {
                    GetPosition(0),
                    GetPosition(1)
                };

                Vector2 newTouchVector = newTouchPositions[0] - newTouchPositions[1];
                float newTouchDistance = newTouchVector.magnitude;

                // Two zero distances would make a 0/0 size ratio, so the frame is dropped.
                if (newTouchDistance == 0 && oldTouchDistance == 0) {
                    return;
                }

                // Zoom proceeds while z is more than 1 unit inside the limits, or when the gesture
                // heads back inward: a growing distance is allowed at the out limit and a
                // shrinking one at the in limit.
                if ((_camTarget.localPosition.z < MaxZoomOutDistance - 1f || newTouchDistance > oldTouchDistance) &&
                    (_camTarget.localPosition.z > MaxZoomInDistance + 1f || newTouchDistance < oldTouchDistance)) {
                    // Shifts by the old gesture centre's offset in world units, resizes, then
                    // shifts back by the new centre's offset at the new size, keeping the point
                    // under the centre in place.
                    _camTarget.localPosition += _camTarget.TransformDirection((((oldTouchPositions[0] + oldTouchPositions[1]) - screen) * _orthoCamera.orthographicSize / screen.y).Value);

                    // Size scales by old over new distance, so spreading from 100 to 200 pixels
                    // halves it; the clamp then keeps it between 0.1 and orthographicSizeBase.
                    _orthoCamera.orthographicSize *= (oldTouchDistance / newTouchDistance);
                    _orthoCamera.orthographicSize = Mathf.Clamp(_orthoCamera.orthographicSize, 0.1f, orthographicSizeBase);


                    Vector2 currentChange = ((newTouchPositions[0] + newTouchPositions[1] - screen) * _orthoCamera.orthographicSize / screen.y);
                    _camTarget.localPosition -= _camTarget.TransformDirection(currentChange);
                    oldTouchPositions[0] = newTouchPositions[0];
                    oldTouchPositions[1] = newTouchPositions[1];
                    oldTouchVector = newTouchVector;
                    oldTouchDistance = newTouchDistance;
                }
            }
            // Runs on every frame that reaches the pinch path, even when no zoom took place.
            LimitPlanetMovement();
        }        
    }

	private void OnTouchDownHandler(InputData aInputData)
	{
        
	}
}
