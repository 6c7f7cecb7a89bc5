/*
 * Free-flying camera screen for inspecting the scene while game time is stopped. When the screen
 * is created, the free camera takes the main camera's pose and time is frozen. Destroying the
 * screen restores a time scale of 1. Movement and rotation are scaled by unscaled delta time, so
 * they keep working while the time scale is 0. Each call moves the camera one frame's worth, so
 * callers repeat it every frame for as long as the input is held.
 */
using UnityEngine;

using LorvaTor.ScreenModule;

public class FreeCamScreen : BaseScreen
{
    #region Fields
    [SerializeField]
    private float m_MoveCamSpeed = 5.0f;

    [SerializeField]
    private float m_RotCamSpeed = 45.0f;

    [SerializeField]
    private Camera m_FreeCam;

    #endregion

    public bool ControlsEnabled { get; set; }

    protected override void Awake()
    {
        base.Awake();

        // Starts the free camera exactly where the main camera is looking from.
        this.m_FreeCam.transform.position = Camera.main.transform.position;
        this.m_FreeCam.transform.rotation = Camera.main.transform.rotation;
        ControlsEnabled = true;

        // Creating this screen always stops game time.
        FreezeTime();
    }

    private void OnDestroy()
    {
        this.m_FreeCam.transform.position = Camera.main.transform.position;
        this.m_FreeCam.transform.rotation = Camera.main.transform.rotation;

        // Restores normal time, whatever scale was set before the screen opened.
        UnfreezeTime();

        base.OnDestroy();
    }

    public void MoveForward()
    {
        // Unscaled time keeps motion working at time scale 0. At speed 5 and a 0.02 s frame, the
        // camera moves 0.1 units along its own forward axis.
        this.m_FreeCam.transform.position = this.m_FreeCam.transform.position + (this.m_FreeCam.transform.forward * Time.unscaledDeltaTime * this.m_MoveCamSpeed);
    }

    public void MoveBack()
    {
        this.m_FreeCam.transform.position = this.m_FreeCam.transform.position - (this.m_FreeCam.transform.forward * Time.unscaledDeltaTime * this.m_MoveCamSpeed);
    }

    public void MoveRight()
    {
        this.m_FreeCam.transform.position = this.m_FreeCam.transform.position + (this.m_FreeCam.transform.right * Time.unscaledDeltaTime * this.m_MoveCamSpeed);
    }

    public void MoveLeft()
    {
        this.m_FreeCam.transform.position = this.m_FreeCam.transform.position - (this.m_FreeCam.transform.right * Time.unscaledDeltaTime * this.m_MoveCamSpeed);
    }

    public void MoveUp()
    {
        this.m_FreeCam.transform.position = this.m_FreeCam.transform.position + (this.m_FreeCam.transform.up * Time.unscaledDeltaTime * this.m_MoveCamSpeed);
    }

    public void MoveDown()
    {
        this.m_FreeCam.transform.position = this.m_FreeCam.transform.position - (this.m_FreeCam.transform.up * Time.unscaledDeltaTime * this.m_MoveCamSpeed);
    }

    public void RotateRight()
    {
        // Turns about the camera's own axis at m_RotCamSpeed degrees per second. At 45 and a 0.02
        // s frame, this is 0.9 degrees.
        this.m_FreeCam.transform.RotateAround(this.m_FreeCam.transform.position, this.m_FreeCam.transform.up, this.m_RotCamSpeed * Time.unscaledDeltaTime);
    }

    public void RotateLeft()
    {
        this.m_FreeCam.transform.RotateAround(this.m_FreeCam.transform.position, this.m_FreeCam.transform.up, -this.m_RotCamSpeed * Time.unscaledDeltaTime);
    }

    public void RotateForward()
    {
        this.m_FreeCam.transform.RotateAround(this.m_FreeCam.transform.position, this.m_FreeCam.transform.right, this.m_RotCamSpeed * Time.unscaledDeltaTime);
    }

    public void RotateBack()
    {
        this.m_FreeCam.transform.RotateAround(this.m_FreeCam.transform.position, this.m_FreeCam.transform.right, -this.m_RotCamSpeed * Time.unscaledDeltaTime);
    }
    
    public void RotateSideRight()
    {
        this.m_FreeCam.transform.RotateAround(this.m_FreeCam.transform.position, this.m_FreeCam.transform.forward, this.m_RotCamSpeed * Time.unscaledDeltaTime);
    }

    public void RotateSideLeft()
    {
        this.m_FreeCam.transform.RotateAround(this.m_FreeCam.transform.position, this.m_FreeCam.transform.forward, -this.m_RotCamSpeed * Time.unscaledDeltaTime);       
    }

    /// <summary>
    /// Reads named Input Manager axes. GetAxis throws if an axis name is not defined there.
    /// </summary>
    private Vector2 GetLeftJoyStickInput()
    {
        return new Vector2(Input.GetAxis("LeftStickXAxis"), Input.GetAxis("LeftStickYAxis"));
    }

    private Vector2 GetRightJoyStickInput()
    {
        return new Vector2(Input.GetAxis("RightStickXAxis"), Input.GetAxis("RightStickYAxis"));
    }

    public void MoveSpeedUp()
    {
        // Doubling and halving have no bounds, so repeated halving drives the speed towards zero.
        this.m_MoveCamSpeed *= 2;
    }

    public void MoveSpeedDown()
    {
        this.m_MoveCamSpeed /= 2;
    }

    public void TeleportHero()
    {
        // Only the first object tagged Player is moved.
        GameObject[] objects = GameObject.FindGameObjectsWithTag("Player");
        if (objects == null || objects.Length == 0)
            return;

        RaycastHit hit;

        // Casts a ray from the camera along its view. If it hits nothing, the player stays where
        // it is.
        if (Physics.Raycast(this.m_FreeCam.transform.position, this.m_FreeCam.transform.forward, out hit))
        {
            // Places the player one unit above the hit point.
            objects[0].transform.position = hit.point + Vector3.up;
        }
    }

    public void ToggleFreezeTime()
    {
        // Only an exact zero counts as frozen. Unfreezing resets the scale to 1, which discards
        // any speed set through the debug panel's Speed buttons.
        if (Time.timeScale == 0f)
        {
            UnfreezeTime();
        }
        else
        {
            FreezeTime();
        }
    }

    public void FreezeTime()
    {
        Time.timeScale = 0f;
        // Physics stepping is set to zero together with the time scale.
        Time.fixedDeltaTime = 0;
    }

    public void UnfreezeTime()
    {
        Time.timeScale = 1f;
        // Restores a 0.02 s fixed step, which is 50 physics updates per second.
        Time.fixedDeltaTime = 0.02f;
    }
}
