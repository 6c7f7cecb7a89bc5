/*
 * Touch-only InputManager. AnalyseInputs walks Input.touches each frame, keeps one InputData per
 * finger id and sorts ids into the base class's down, drag, hold, tap, up and touch lists.
 * AnalysePinch then sums the dragging fingers' movement into the drag vector and turns the change
 * in their combined spacing into PinchDelta.
 */
using UnityEngine;

namespace LorvaTor.InputModule
{
    public class TouchInputManager : InputManager
    {
        protected override void AnalyseInputs()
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

                // A fresh touch only resets and records its start; durations and gesture tests
                // begin the next frame.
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

                    // Compared with the position stored at the end of last frame, not with Unity's
                    // Touch.deltaPosition.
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
                        data.TouchHoldDuration = 0;
                    }

                    // A touch released without drag or hold is a tap; every release, tap or not,
                    // is also an up.
                    if (touchPhase == TouchPhase.Canceled || touchPhase == TouchPhase.Ended)
                    {
                        if (!data.HasBeenDragged && !data.HasBeenHeld)
                        {
                            mTapReleasedTouches.Add(fingerId);
                        }
                        mTouchUpTouches.Add(fingerId);
                    }

                    // Began, Ended and Canceled touches are not added to the touch list.
                    if (touchPhase == TouchPhase.Moved || touchPhase == TouchPhase.Stationary)
                    {
                        mTouchTouches.Add(fingerId);
                    }
                }
                touches[fingerId].CurrentPosition = touch.position;
                touches[fingerId].IsOverUI = isOverUI;
                touches[fingerId].Touch = touch;

                // A physics raycast from every camera runs for every touch each frame.
                data.TouchedGameObjects = FindTouchedGameObjects(touch.position);
            }
        }

        protected override void AnalysePinch()
        {
            // With no dragging finger, PinchDelta is 0 and mPreviousPinchDistance keeps its last
            // value.
            PinchDelta = 0;
            if (mDragTouches.Count > 0)
            {
                float pinchDistance = 0;
                for (int x = 0; x < mDragTouches.Count; x++)
                {
                    int currentId = mDragTouches[x];
                    InputData currentTouch = this[currentId];

                    int otherId = mDragTouches[(x + 1) % mDragTouches.Count];
                    InputData otherTouch = this[otherId];

                    // The drag vector is the sum of Unity's per-frame Touch.deltaPosition over all
                    // dragging fingers.
                    if (currentId != -1)
                    {
                        mDragVector += currentTouch.Touch.deltaPosition;
                    }
                    if (!(currentId == -1 || otherId == -1))
                    {
                        pinchDistance += Vector2.Distance(currentTouch.Touch.position, otherTouch.Touch.position);
                    }
                }
                // Example: two fingers start dragging 300 pixels apart, giving a sum of 600, and
                // because the count changed from 0 the delta is zeroed. Next frame at 320 apart
                // the sum is 640, so PinchDelta is 40 pixels before division by dpi.
                PinchDelta = pinchDistance - mPreviousPinchDistance;
                mPreviousPinchDistance = pinchDistance;

                if (mCurrentDraggingCount != mDragTouches.Count)
                {
                    PinchDelta = 0;
                }
            }
        }
    }
}
