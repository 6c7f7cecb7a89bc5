using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor.InputModule
{
    /// <summary>
    /// Container class for information processed from a touch input.
    /// Exposes various information like time since the touch with Touch.PhaseEnds, or a click with Input.GetMouseButtonUp.
    /// Is caleld InputData because this exposes info no matter if a touch device is available or not.
    /// </summary>
    public class InputData
    {
        public Touch Touch;
        public int TouchID;
        public bool HasBeenHeld;
        public bool HasBeenDragged;
        public bool HasStartedOverUI;
        public bool IsOverUI;
        public float TouchDuration;
        public float TouchDragDuration;
        public float TouchHoldDuration;
        public Vector2 DeltaPosition;
        public Vector2 StartPosition;
        public Vector2 CurrentPosition;
        public List<UnityEngine.GameObject> TouchedGameObjects = new List<UnityEngine.GameObject>();

        /// <summary>
        /// TouchID, DeltaPosition and TouchedGameObjects are not reset, so callers must clear them
        /// separately.
        /// </summary>
        public void Reset()
        {
            Touch = default(Touch);
            HasBeenDragged = false;
            HasBeenHeld = false;
            TouchDragDuration = 0;
            TouchHoldDuration = 0;
            TouchDuration = 0;
            StartPosition = default(Vector2);
            CurrentPosition = default(Vector2);
            HasStartedOverUI = false;
            IsOverUI = false;
        }

        /// <summary>
        /// Positive x means the pointer moved right of where it started, for example (120,40) minus
        /// (100,50) gives (20,-10).
        /// </summary>
        public Vector2 DistanceFromStart()
        {
            return CurrentPosition - StartPosition;
        }
    }
}
