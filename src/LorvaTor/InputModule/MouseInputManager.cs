/*
 * Mouse-only InputManager: the left button becomes contact -1 with down, drag, hold, tap and up
 * detection, and the scroll wheel becomes PinchDelta. No code here adds to the drag vector, so
 * DraggingDirection stays zero for this manager.
 */
using UnityEngine;

namespace LorvaTor.InputModule
{
    public class MouseInputManager : InputManager
    {
        public float scrollWheelFactor = 1;
        private Vector2 mPreviousMousePosition;
        protected override void AnalyseInputs()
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

                // Taking the position at press time makes this frame's drag distance zero, so only
                // later movement counts.
                mPreviousMousePosition = Input.mousePosition;
                data.StartPosition = data.CurrentPosition = Input.mousePosition;
                data.HasStartedOverUI = isOverUi;
            }

            if (Input.GetMouseButton(0))
            {
                m_OnMouseTouch = true;

                data.TouchDuration += Time.deltaTime;
                if (Vector2.Distance(mPreviousMousePosition, Input.mousePosition) > MaxMagnitudeDragDelta || data.HasBeenDragged)
                {

                    data.TouchDragDuration += Time.deltaTime;
                    data.HasBeenDragged = true;
                    mDragTouches.Add(-1);
                }
                // Only a still cursor adds hold time; a small move neither adds to it nor restarts
                // it.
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
                if (!data.HasBeenDragged && !data.HasBeenHeld)
                {
                    mTapReleasedTouches.Add(-1);
                }
                mTouchUpTouches.Add(-1);
                // The entry is reset in the release frame, before the base Update notifies, so up
                // and tap listeners get a cleared entry with only the fields set below refreshed.
                data.Reset();
            }

            data.IsOverUI = isOverUi;
            data.DeltaPosition = Input.mousePosition - (Vector3)mPreviousMousePosition;
            data.CurrentPosition = Input.mousePosition;
            data.TouchedGameObjects = FindTouchedGameObjects(Input.mousePosition);

            mPreviousMousePosition = Input.mousePosition;
        }

        protected override void AnalysePinch()
        {
            PinchDelta = 0;

            float scrollWheel = Input.GetAxis("Mouse ScrollWheel");
            if (scrollWheel != default)
            {
                // Example: a scroll axis of 0.1 with factor 1 at 90 dpi gives a PinchDelta of
                // about 0.0011 after the setter's division.
                PinchDelta = (scrollWheel) * scrollWheelFactor;
            }
        }
    }
}
