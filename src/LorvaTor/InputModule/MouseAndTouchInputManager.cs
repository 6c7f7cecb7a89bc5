/*
 * InputManager subclass whose AnalyseInputs reads the left mouse button as contact -1, and whose
 * AnalysePinch turns the scroll wheel, or the spread of dragging fingers, into PinchDelta.
 * AnalyseFingerTouches holds the matching tap, hold and drag rules for finger touches. Each
 * analysis fills the base class's per-frame id lists and InputData entries, and the base Update
 * fires callbacks from them.
 */
using UnityEngine;
namespace LorvaTor.InputModule
{
    public class MouseAndTouchInputManager : InputManager
    {
        /// <summary>
        /// Multiplies the scroll axis before the PinchDelta setter divides it by dpi.
        /// </summary>
        public float scrollWheelFactor = 1;
        /// <summary>
        /// Mouse position at the end of the previous AnalyseMouseClick, or at the press in the
        /// frame the button went down.
        /// </summary>
        private Vector2 mPreviousMousePosition;
        protected override void AnalyseInputs()
        {
            AnalyseMouseClick();
        }

        protected override void AnalysePinch()
        {
            // A non-zero scroll wheel wins: PinchDelta takes the scaled scroll value and the
            // method returns before any drag vector is summed.
            PinchDelta = 0;

            float scrollWheel = Input.GetAxis("Mouse ScrollWheel");
            if (scrollWheel != default)
            {
                PinchDelta = (scrollWheel) * scrollWheelFactor;
                return;
            }

            if (mDragTouches.Count > 0)
            {
                float pinchDistance = 0;
                for (int x = 0; x < mDragTouches.Count; x++)
                {
                    int currentId = mDragTouches[x];
                    InputData currentTouch = this[currentId];

                    // Pairs each dragging id with the next one, wrapping to the first. Two fingers
                    // 100 pixels apart therefore add 100 twice for a sum of 200, and a lone id
                    // pairs with itself and adds 0.
                    int otherId = mDragTouches[(x + 1) % mDragTouches.Count];
                    InputData otherTouch = this[otherId];

                    // The mouse has no Touch, so its drag is the offset from
                    // mPreviousMousePosition.
                    if (currentId == -1)
                    {
                        mDragVector += (Vector2)Input.mousePosition - mPreviousMousePosition;
                    }
                    else
                    {
                        mDragVector += currentTouch.Touch.deltaPosition;
                    }
                    // Pairs that involve the mouse add no distance.
                    if (!(currentId == -1 || otherId == -1))
                    {
                        pinchDistance += Vector2.Distance(currentTouch.Touch.position, otherTouch.Touch.position);
                    }
                }
                // Pinch from finger spread is computed only when no mouse is present or the mouse
                // was inactive this frame; otherwise mPreviousPinchDistance keeps its old value.
                if (!Input.mousePresent || !m_OnMouseTouch)
                {
                    PinchDelta = pinchDistance - mPreviousPinchDistance;
                    mPreviousPinchDistance = pinchDistance;

                    // mCurrentDraggingCount still holds the previous frame's count, so a finger
                    // joining or leaving the drag zeroes the delta instead of jumping by a whole
                    // distance.
                    if (mCurrentDraggingCount != mDragTouches.Count)
                    {
                        PinchDelta = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Per touch, Began resets the entry and records the start; later phases add frame time to
        /// the durations. Movement is measured against the position stored last frame, so
        /// MaxMagnitudeDragDelta is a per-frame threshold, and once dragged a Stationary touch
        /// stays in the drag list. Hold time grows only while Stationary and never dragged: with
        /// TimeToBeInHoldMode 0.6 and 0.25 s frames it reaches 0.75 on the third still frame, and
        /// the id is listed as held from then on.
        /// </summary>
        private void AnalyseFingerTouches()
        {
            foreach (Touch touch in Input.touches)
            {
                int fingerId = touch.fingerId;
                TouchPhase touchPhase = touch.phase;
                if (!touches.ContainsKey(fingerId))
                {
                    touches[fingerId] = new InputData();
                }
                bool isOverUI = IsTouchOverUI(touch.position);

                InputData data = touches[fingerId];

                if (touch.phase == TouchPhase.Began)
                {
                    data.Reset();
                    mTouchDownTouches.Add(fingerId);
                    touches[fingerId].StartPosition = touch.position;
                    touches[fingerId].TouchID = fingerId;
                    touches[fingerId].HasStartedOverUI = isOverUI;
                }
                else
                {
                    data.TouchDuration += Time.deltaTime;

                    Vector2 deltaPosition = touch.position - touches[fingerId].CurrentPosition;
                    if ((touchPhase == TouchPhase.Moved && deltaPosition.magnitude > MaxMagnitudeDragDelta)
                        || (touchPhase == TouchPhase.Stationary && data.HasBeenDragged))
                    {
                        data.TouchDragDuration += Time.deltaTime;
                        data.HasBeenDragged = true;
                        mDragTouches.Add(fingerId);
                        touches[fingerId].DeltaPosition = deltaPosition;
                    }
                    else
                    {
                        data.TouchDragDuration = 0;
                        touches[fingerId].DeltaPosition = Vector2.zero;
                    }

                    if (touchPhase == TouchPhase.Stationary && !data.HasBeenDragged)
                    {
                        data.TouchHoldDuration += Time.deltaTime;
                        if (data.TouchHoldDuration >= TimeToBeInHoldMode)
                        {
                            data.HasBeenHeld = true;
                            mHoldTouches.Add(fingerId);
                        }
                    }
                    else
                    {
                        // Any non-Stationary phase, including a small Moved, restarts the hold
                        // timer.
                        data.TouchHoldDuration = 0;
                    }

                    if (touchPhase == TouchPhase.Canceled || touchPhase == TouchPhase.Ended)
                    {
                        if (!data.HasBeenDragged && !data.HasBeenHeld)
                        {
                            mTapReleasedTouches.Add(fingerId);
                        }
                        mTouchUpTouches.Add(fingerId);
                    }

                    if (touchPhase == TouchPhase.Moved || touchPhase == TouchPhase.Stationary)
                    {
                        mTouchTouches.Add(fingerId);
                    }
                }
                touches[fingerId].CurrentPosition = touch.position;
                touches[fingerId].IsOverUI = isOverUI;
                touches[fingerId].Touch = touch;

                data.TouchedGameObjects = FindTouchedGameObjects(touch.position);
            }
        }

        private void AnalyseMouseClick()
        {
            if (!touches.ContainsKey(-1))
            {
                touches[-1] = new InputData();
            }

            InputData data = touches[-1];
            bool isOverUi = IsTouchOverUI(Input.mousePosition);
            if (Input.GetMouseButtonDown(0))
            {
                m_OnMouseTouch = true;
                data.Reset();
                mTouchDownTouches.Add(-1);

                mPreviousMousePosition = Input.mousePosition;
                data.StartPosition = data.CurrentPosition = Input.mousePosition;
                data.HasStartedOverUI = isOverUi;
            }

            if (Input.GetMouseButton(0))
            {
                m_OnMouseTouch = true;
                data.TouchDuration += Time.deltaTime;

                // Dragging is judged against the previous frame's position. In the press frame
                // that position was just set to the current one, so movement before the press does
                // not count.
                if (Vector2.Distance(mPreviousMousePosition, Input.mousePosition) > MaxMagnitudeDragDelta || data.HasBeenDragged)
                {

                    data.TouchDragDuration += Time.deltaTime;
                    data.HasBeenDragged = true;
                    mDragTouches.Add(-1);
                }
                // Hold time grows only while the cursor stays put. Small moves below the drag
                // threshold pause it without restarting it.
                if (!data.HasBeenDragged && Mathf.Approximately(Vector2.Distance(mPreviousMousePosition, Input.mousePosition), 0))
                {
                    data.TouchHoldDuration += Time.deltaTime;
                    if (data.TouchHoldDuration >= TimeToBeInHoldMode)
                    {
                        data.HasBeenHeld = true;
                        mHoldTouches.Add(-1);
                    }
                }
                mTouchTouches.Add(-1);
            }

            if (Input.GetMouseButtonUp(0))
            {
                m_OnMouseTouch = true;
                // After release the entry keeps its values until the next press resets it, because
                // ResetVariables skips -1.
                if (!data.HasBeenDragged && !data.HasBeenHeld)
                {
                    mTapReleasedTouches.Add(-1);
                }
                mTouchUpTouches.Add(-1);
            }

            data.IsOverUI = isOverUi;
            // Delta, position, UI flag and touched objects are refreshed every frame, pressed or
            // not.
            data.DeltaPosition = Input.mousePosition - (Vector3)mPreviousMousePosition;
            data.CurrentPosition = Input.mousePosition;
            data.TouchedGameObjects = FindTouchedGameObjects(Input.mousePosition);

            mPreviousMousePosition = Input.mousePosition;
        }
    }
}
