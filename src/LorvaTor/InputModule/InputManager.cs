/*
 * Abstract per-frame gesture classifier. Each Update clears last frame's id lists and flags, then
 * the subclass's AnalyseInputs sorts contact ids (the mouse uses -1) into down, tap, up, hold,
 * drag and touch lists while updating their InputData in touches. AnalysePinch then fills the drag
 * vector and pinch delta, and finally the lists become callbacks, flags and id arrays. The flags
 * and id properties describe only the current frame, and each id property returns null when its
 * flag is false. Helpers report whether a point is over UI-layer objects and which non-UI objects
 * lie under it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LorvaTor.InputModule
{
    public abstract class InputManager : MonoSingleton<InputManager>
    {
        #region Public Var
        /// <summary>
        /// Seconds a contact must stay still, without having been dragged, before subclasses count
        /// it as held.
        /// </summary>
        public float TimeToBeInHoldMode = 0.6f;
        /// <summary>
        /// Reference dots per inch for scaling EventSystemBasePixelDragThreshold in Awake.
        /// </summary>
        public int EventSystemBasePixelPerInch = 160;
        #endregion

        #region Delegate
        public System.Action<InputData> OnTapTrigger;
        public System.Action<InputData> OnTouchDownTrigger;
        public System.Action<InputData> OnTouchUpTrigger;
        public System.Action<InputData> OnTouchDragTrigger;
        public System.Action<InputData> OnTouchHoldTrigger;
        public System.Action<InputData> OnTouchTrigger;
        public System.Action OnAndroidBackButtonClick;
        #endregion

        #region Serialize Field
        /// <summary>
        /// Per-frame movement in pixels above which subclasses start treating a contact as a drag.
        /// </summary>
        public float MaxMagnitudeDragDelta;
        public int EventSystemBasePixelDragThreshold;
        /// <summary>
        /// Layers counted as UI: IsTouchOverUI reports hits on them and FindTouchedGameObjects
        /// leaves them out.
        /// </summary>
        public LayerMask UILayers;
        #endregion

        #region Protected Var
        private Ray mSingleTouchRay;
        protected Vector2 mSingleTouchPosition;
        /// <summary>
        /// 1 while the mouse button is active this frame, otherwise Input.touchCount.
        /// </summary>
        protected int mTouchCount;
        /// <summary>
        /// Finger ids per gesture category for the current frame only; ResetVariables clears them
        /// at the start of each Update.
        /// </summary>
        protected List<int> mHoldTouches = new List<int>();
        protected List<int> mDragTouches = new List<int>();
        protected List<int> mTapReleasedTouches = new List<int>();
        protected List<int> mTouchDownTouches = new List<int>();
        protected List<int> mTouchUpTouches = new List<int>();
        protected List<int> mTouchTouches = new List<int>();
        /// <summary>
        /// Arrays handed to the last notification of each kind. They are never cleared, so the
        /// public properties gate them with their flags.
        /// </summary>
        protected int[] mOnHoldFingerIds;
        protected int[] mOnDragFingerIds;
        protected int[] mOnTouchDownFingerIds;
        protected int[] mOnTouchUpFingerIds;
        protected int[] mOnTapFingerIds;
        protected int[] mOnTouchFingerIds;
        protected Vector2 mDragVector;
        /// <summary>
        /// Stored in Update after AnalysePinch runs, so AnalysePinch sees the previous frame's drag
        /// count and can tell when fingers join or leave a drag.
        /// </summary>
        protected float mCurrentDraggingCount;
        /// <summary>
        /// Pinch distance sum from the last computed frame, subtracted to get PinchDelta.
        /// </summary>
        protected float mPreviousPinchDistance;
        /// <summary>
        /// Set by subclasses when the left mouse button is pressed, held or released this frame;
        /// cleared each frame.
        /// </summary>
        protected bool m_OnMouseTouch = false;
        protected float mPinchDelta;
        
        #endregion

        #region Public Properties
        /// <summary>
        /// Per-contact state keyed by finger id, with -1 for the mouse.
        /// </summary>
        public Dictionary<int, InputData> touches = new Dictionary<int, InputData>();
        public int[] OnTapFingerIds { get { return OnTap ? mOnTapFingerIds : null; } }
        public int[] OnDragFingerIds { get { return OnDrag ? mOnDragFingerIds : null; } }
        public int[] OnHoldFingerIds { get { return OnHold ? mOnHoldFingerIds : null; } }
        public int[] OnTouchDownFingerIds { get { return OnTouchDown ? mOnTouchDownFingerIds : null; } }
        public int[] OnTouchUpFingerIds { get { return OnTouchUp ? mOnTouchUpFingerIds : null; } }
        public int[] OnTouchFingerIds { get { return OnTouch ? mOnTouchFingerIds : null; } }
        /// <summary>
        /// Falls back to 90 when the platform reports 0, so the divisions below never divide by
        /// zero.
        /// </summary>
        public float dpi { get { return Screen.dpi == 0 ? 90 : Screen.dpi; } }
        public bool OnHold { get; private set; }
        public bool OnDrag { get; private set; }
        public bool OnTouchDown { get; private set; }
        public bool OnTouchUp { get; private set; }
        public bool OnTap { get; private set; }
        public bool OnTouch { get; private set; }
        public Ray SingleTouchRay { get { return mSingleTouchRay; } }
        public Vector2 SingleTouchPosition { get { return mSingleTouchPosition; } }
        public int TouchCount { get { return mTouchCount; } }
        /// <summary>
        /// Pixels divided by dots per inch gives inches: a summed drag of 180 pixels at 90 dpi
        /// reads as 2.
        /// </summary>
        public Vector2 DraggingDirection { get { return mDragVector / dpi; } }
        /// <summary>
        /// The setter divides by dpi, so subclasses assign pixel or scroll values and readers get
        /// them scaled; 0 stays 0.
        /// </summary>
        public float PinchDelta { get { return mPinchDelta; } protected set { mPinchDelta = value / dpi; } }
        #endregion

        #region Mono
        protected override void Awake()
        {
            base.Awake();
            // Pre-creates entries for -1 through 10, the mouse plus eleven fingers, so direct
            // indexing finds them before any input arrives.
            for (int i = -1; i < 11; i++)
            {
                touches[i] = new InputData();
            }

            //Scale the pixel drag threshold accordingly to screen dpi
            if (EventSystemBasePixelDragThreshold != 0)
            {
                // Uses integer arithmetic, multiplying before dividing: a base threshold of 10 at
                // 320 dpi and 160 per inch gives 10*320/160 = 20, and Max keeps the EventSystem's
                // value if that is larger. An EventSystem must exist when Awake runs.
                EventSystem.current.pixelDragThreshold = Mathf.Max(EventSystem.current.pixelDragThreshold, EventSystemBasePixelDragThreshold * (int)dpi / EventSystemBasePixelPerInch);
            }

        }
        #endregion

        #region Unity Functions
        void Update()
        {
            // Unity reports the Android back button as Escape.
            if (Input.GetKeyDown(KeyCode.Escape) && OnAndroidBackButtonClick != null)
                OnAndroidBackButtonClick.Invoke();

            // Reset must come first so the lists hold only this frame's ids. AnalyseInputs must
            // run before mTouchCount is computed because it sets m_OnMouseTouch.
            ResetVariables();
            AnalyseInputs();
            mTouchCount = m_OnMouseTouch ? 1 : Input.touchCount;
            // Zeroed before AnalysePinch adds this frame's movement to it.
            mDragVector = Vector2.zero;
            AnalysePinch();
            // With no contact or no main camera, no callback fires and every flag stays false for
            // the frame.
            if (mTouchCount > 0 && Camera.main != null)
            {
                mCurrentDraggingCount = mDragTouches.Count;
                if (m_OnMouseTouch)
                {
                    mSingleTouchRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                    mSingleTouchPosition = Input.mousePosition;
                }
                else
                {
                    // The first entry of Input.touches supplies the single-touch ray and position.
                    mSingleTouchRay = Camera.main.ScreenPointToRay(Input.touches[0].position);
                    mSingleTouchPosition = Input.touches[0].position;
                }

                // Notifications run in a fixed order: down, tap, up, hold, drag, then touch.
                if (mTouchDownTouches.Count > 0)
                {
                    NotifyOnTouchDown(mTouchDownTouches.ToArray());
                }
                if (mTapReleasedTouches.Count > 0)
                {
                    NotifyOnTap(mTapReleasedTouches.ToArray());
                }
                if (mTouchUpTouches.Count > 0)
                {
                    NotifyOnTouchUp(mTouchUpTouches.ToArray());
                }
                if (mHoldTouches.Count > 0)
                {
                    NotifyOnHold(mHoldTouches.ToArray());
                }
                if (mDragTouches.Count > 0)
                {
                    NotifyOnDrag(mDragTouches.ToArray());
                }
                if (mTouchTouches.Count > 0)
                {
                    NotifyOnTouch(mTouchTouches.ToArray());
                }
            }
            
        }

        /// <summary>
        /// Every id released in the previous frame, except the mouse, gets its InputData reset
        /// before the lists are cleared; those ids must already be keys of touches.
        /// </summary>
        private void ResetVariables()
        {
            foreach (int i in mTouchUpTouches)
            {
                //dodgy fix to get rid of the -1
                if (i != -1)
                {
                    if (touches[i].Touch.phase != TouchPhase.Ended || touches[i].Touch.phase != TouchPhase.Canceled)
                    {
                        touches[i].Reset();
                    }
                }
            }

            mHoldTouches.Clear();
            mDragTouches.Clear();
            mTapReleasedTouches.Clear();
            mTouchDownTouches.Clear();
            mTouchUpTouches.Clear();
            mTouchTouches.Clear();
            OnDrag = false;
            OnHold = false;
            OnTap = false;
            OnTouchDown = false;
            OnTouchUp = false;
            OnTouch = false;
            m_OnMouseTouch = false;
        }

        #endregion

        #region Analyse Functions
        protected abstract void AnalysePinch();
        protected abstract void AnalyseInputs();

        /// <summary>
        /// Raycasts every EventSystem raycaster at the point and returns true on the first hit
        /// whose layer bit is in UILayers. OR-ing the bit leaves the mask unchanged only if it was
        /// already set; for example, layer 5 is bit 32. Uses EventSystem.current, so one must
        /// exist.
        /// </summary>
        protected bool IsTouchOverUI(Vector2 aTouchPosition)
        {
            List<RaycastResult> raycastResult = new List<RaycastResult>();

            PointerEventData pointerEvent = new PointerEventData(EventSystem.current);

            pointerEvent.position = aTouchPosition;

            EventSystem.current.RaycastAll(pointerEvent, raycastResult);
            if (raycastResult.Count > 0)
            {
                foreach (var result in raycastResult)
                {
                    if (UILayers.value == (UILayers.value | (1 << result.gameObject.layer)))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Casts a physics ray from each enabled camera through the point and gathers every object
        /// hit that is not on a UI layer, each object once. An empty list means nothing was hit.
        /// </summary>
        public List<GameObject> FindTouchedGameObjects(Vector3 aTouchPosition)
        {
            List<GameObject> foundGameObjects = new List<GameObject>();
            foreach (Camera cam in Camera.allCameras)
            {
                RaycastHit[] raycastHit = Physics.RaycastAll(cam.ScreenPointToRay(new Vector3(aTouchPosition.x, aTouchPosition.y, cam.nearClipPlane)));
                foreach (var hit in raycastHit)
                {
                    Transform transform = hit.transform;
                    if (UILayers.value != (UILayers.value | (1 << transform.gameObject.layer)))
                    {
                        if (!foundGameObjects.Contains(transform.gameObject))
                        {
                            foundGameObjects.Add(transform.gameObject);
                        }
                    }
                }
            }
            return foundGameObjects;
        }

        /// <summary>
        /// Largest TouchDuration over all entries, including those of contacts no longer down; 0
        /// when none is positive.
        /// </summary>
        public float GetMaxTouchedDuration()
        {
            float returnValue = 0.0f;
            foreach (KeyValuePair<int, InputData> keyValuePair in touches)
            {
                if (keyValuePair.Value.TouchDuration > returnValue)
                    returnValue = keyValuePair.Value.TouchDuration;
            }
            return returnValue;
        }

        /// <summary>
        /// -1 returns the ray cached in Update. Other ids build a ray from the position in that
        /// finger's last stored Touch, and an unknown id throws from the indexer.
        /// </summary>
        public Ray GetRay(int fingerId)
        {
            if (fingerId == -1)
                return mSingleTouchRay;

            return Camera.main.ScreenPointToRay(this[fingerId].Touch.position);
        }

        /// <summary>
        /// -1 asks the EventSystem about the mouse pointer and other ids about that pointer id;
        /// returns false when there is no EventSystem.
        /// </summary>
        public virtual bool IsOverUI(int fingerId = -1)
        {
            // Mouse Click
            if (fingerId == -1)
            {
                if (EventSystem.current && EventSystem.current.IsPointerOverGameObject())
                    return true;
            }
            else
            {
                if (EventSystem.current && EventSystem.current.IsPointerOverGameObject(fingerId))
                    return true;
            }
            return false;
        }
        #endregion

        #region NotifyOn Functions

        /// <summary>
        /// Each NotifyOn method follows this pattern. Its callback, if set, runs once per id that
        /// has an entry in touches. Then the flag is raised and the array stored, so the properties
        /// expose the ids for the rest of the frame.
        /// </summary>
        private void NotifyOnTouchDown(int[] fingerIds)
        {
            foreach (int fingerId in fingerIds)
            {
                if (OnTouchDownTrigger != null)
                {
                    if (touches.TryGetValue(fingerId, out InputData data) && data != null)
                    {
                        OnTouchDownTrigger(touches[fingerId]);
                    }
                }
            }
            OnTouchDown = true;
            mOnTouchDownFingerIds = fingerIds;
        }

        /// <summary>
        /// Receives ids released without having been dragged or held.
        /// </summary>
        private void NotifyOnTap(int[] fingerIds)
        {
            foreach (int fingerId in fingerIds)
            {
                if (OnTapTrigger != null)
                {
                    if (touches.TryGetValue(fingerId, out InputData data) && data != null)
                    {
                        OnTapTrigger(touches[fingerId]);
                    }
                }
            }
            OnTap = true;
            mOnTapFingerIds = fingerIds;
        }

        private void NotifyOnTouchUp(int[] fingerIds)
        {
            foreach (int fingerId in fingerIds)
            {
                if (OnTouchUpTrigger != null)
                {
                    if (touches.TryGetValue(fingerId, out InputData data) && data != null)
                    {
                        OnTouchUpTrigger(touches[fingerId]);
                    }
                }
            }
            OnTouchUp = true;
            mOnTouchUpFingerIds = fingerIds;
        }

        /// <summary>
        /// Receives ids on every frame their hold duration stays at or above TimeToBeInHoldMode,
        /// not only once.
        /// </summary>
        private void NotifyOnHold(int[] fingerIds)
        {
            foreach (int fingerId in fingerIds)
            {
                if (OnTouchHoldTrigger != null)
                {
                    if (touches.TryGetValue(fingerId, out InputData data) && data != null)
                    {
                        OnTouchHoldTrigger(touches[fingerId]);
                    }
                }
            }

            OnHold = true;
            mOnHoldFingerIds = fingerIds;
        }

        private void NotifyOnDrag(int[] fingerIds)
        {
            foreach (int fingerId in fingerIds)
            {
                if (OnTouchDragTrigger != null)
                {
                    if (touches.TryGetValue(fingerId, out InputData data) && data != null)
                    {
                        OnTouchDragTrigger(touches[fingerId]);
                    }
                }
            }
            OnDrag = true;
            mOnDragFingerIds = fingerIds;
        }

        private void NotifyOnTouch(int[] fingerIds)
        {
            foreach (int fingerId in fingerIds)
            {
                if (OnTouchTrigger != null)
                {
                    if (touches.TryGetValue(fingerId, out InputData data) && data != null)
                    {
                        OnTouchTrigger(touches[fingerId]);
                    }
                }
            }
            OnTouch = true;
            mOnTouchFingerIds = fingerIds;
        }
        #endregion

        #region Protected Functions
        /// <summary>
        /// Indexes touches directly, so an id without an entry throws KeyNotFoundException.
        /// </summary>
        protected InputData this[int fingerId]
        {
            get { return (InputData)touches[fingerId]; }
        }
        #endregion
    }
}
