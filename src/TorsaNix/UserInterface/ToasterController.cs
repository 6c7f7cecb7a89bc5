/*
 * Keeps on-screen toast notifications stacked at eight anchor points and slides them into place. A
 * single controller is created on demand from a Resources prefab by the static entry points.
 * Pushing a toaster parents it to that anchor's container, starts it just outside the edge and
 * marks the anchor dirty. Each Update first restacks dirty anchors, writing new target positions
 * and sizes, then eases every toaster toward its target. Dismissing removes a toaster from the
 * bookkeeping, marks its anchor dirty and fades it out; once no live or fading toasters remain,
 * the controller destroys itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorsaNix.Foundation;
using UnityEngine;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// From push until dismissal a toaster is present in _anchorOfToaster, in
    /// _targetPositionOfToaster and in its anchor's list, and these must be kept in step because
    /// lookups index them without checks.
    /// </summary>
    public class ToasterController : MonoBehaviour
    {
        /// <summary>
        /// Loaded by _Instance() as a path under Resources; the prefab found there must carry a
        /// ToasterController component.
        /// </summary>
        private const string _kModuleName = "ToasterController";

        /// <summary>
        /// Eight positions around the container edges; there is no middle-centre value, so middle
        /// anchors exist only on the left and right.
        /// </summary>
        public enum Anchor
        {
            TopLeft,    TopCenter,    TopRight,
            MiddleLeft,               MiddleRight,
            BottomLeft, BottomCenter, BottomRight
        }

        //================================

        [Serializable]
        public struct AnchorContainer
        {
            public Anchor anchor;
            /// <summary>
            /// Parent RectTransform for every toaster pushed to this anchor.
            /// </summary>
            public RectTransform container;
        }

        // Key = anchor.
        private Dictionary<Anchor, List<Toaster>> _toastersAtAnchor = new Dictionary<Anchor, List<Toaster>>();

        // Key = toaster.
        private Dictionary<Toaster, Anchor> _anchorOfToaster = new Dictionary<Toaster, Anchor>();
        /// <summary>
        /// Where _UpdatePositions eases each toaster; _PushToasterToAnchor seeds it with the
        /// off-edge start point and _UpdateLayout overwrites it with the stacked slot.
        /// </summary>
        private Dictionary<Toaster, Vector2> _targetPositionOfToaster = new Dictionary<Toaster, Vector2>();

        // Key = anchor.
        private Dictionary<Anchor, bool> _anchorNeedsLayout = new Dictionary<Anchor, bool>();

        /// <summary>
        /// Filled in the Inspector; every anchor a toaster is pushed to needs an entry, since
        /// _PushToasterToAnchor indexes _anchorToContainer without a check.
        /// </summary>
        [SerializeField] AnchorContainer[] _anchorContainers;
        private Dictionary<Anchor, RectTransform> _anchorToContainer;
        
        // For positions animation.
        [SerializeField] float animationSpeed = 1;

        //================================

        private static ToasterController _toasterController;

        /// <summary>
        /// Returns a copy of the keys so callers can dismiss toasters, which removes keys, while
        /// iterating.
        /// </summary>
        private List<Toaster> AllToasters {
            get { return new List<Toaster>(_anchorOfToaster.Keys); }
        }

        /// <summary>
        /// True when at least one anchor was marked dirty since the last layout pass.
        /// </summary>
        private bool _NeedsLayout {
            get { return _anchorNeedsLayout.Any(kvp => kvp.Value); }
        }

        //================================

        private void Awake() {
            // Transform `_anchorContainers` into a dictionary.
            _anchorToContainer = new Dictionary<Anchor, RectTransform>(_anchorContainers.Length);
            // If two entries share an anchor, the later one wins.
            foreach (AnchorContainer c in _anchorContainers) {
                _anchorToContainer[c.anchor] = c.container;
            }
            // The original array is no longer used.
            // It is simple to clean it so that the set references can be garbage collected.
            _anchorContainers = null;

            // Initialize anchor-related dictionaries.
            foreach (Anchor anchor in Enum.GetValues(typeof(Anchor))) {
                // Every enum value gets an entry so later indexing by anchor never misses.
                _toastersAtAnchor[anchor] = new List<Toaster>();
                _anchorNeedsLayout[anchor] = false;
            }
        }
        
        private void Update() {
            // Layout runs first so this frame's easing already heads toward the newly computed
            // targets.
            if (_NeedsLayout) {
                _UpdateLayout();
            }

            _UpdatePositions();
        }

        //================================ 

        // Private method to restrict the instanciation of the toaster controller 
        // to the static methods provided below.
        private static ToasterController _Instance()
        {
            // Created lazily on first use and kept across scene loads; DestroyInstance clears the
            // field so the next call builds a fresh controller.
            if (_toasterController == null) {
                GameObject controller = Instantiate((Resources.Load(ToasterController._kModuleName, typeof(GameObject))) as GameObject);
                DontDestroyOnLoad(controller);
                _toasterController = controller.GetComponent<ToasterController>();
            }
            
            return _toasterController;
        } 

        // Destroy the ToasterController.
        private static void DestroyInstance ()
        {
            if(_toasterController != null) {
                // Destroy is deferred to the end of the frame, but the field is cleared at once so
                // a later _Instance() call creates a new controller instead of returning this one.
                Destroy(_toasterController.gameObject);
                _toasterController = null;
            }
        }

        //================================

        public static Toaster InstantiateToaster(string title, string message, bool showCloseButton, bool adaptSizeToContent, Anchor anchor = Anchor.BottomRight) {
            // Init runs before the push because the push calls ComputePreferredSize to choose the
            // start position.
            Toaster toaster = _InstantiateToaster();
            toaster.Init(title, message, showCloseButton, adaptSizeToContent);
            _Instance()._PushToasterToAnchor(toaster, anchor);
            return toaster;
        }

        public static Toaster InstantiateToaster(RectTransform customContent, bool showCloseButton, Anchor anchor = Anchor.BottomRight) {
            Toaster toaster = _InstantiateToaster();
            toaster.Init(customContent, showCloseButton);
            _Instance()._PushToasterToAnchor(toaster, anchor);
            return toaster;
        }

        private static Toaster _InstantiateToaster()
        {
            // The toaster prefab comes from the application's interface skin; each call creates a
            // new object.
            GameObject toasterGO = Instantiate(CoreApplication.Instance.InterfaceSkin.toasterPrefab);
            DontDestroyOnLoad(toasterGO);
            return toasterGO.GetComponent<Toaster>();
        }

        //================================

        public static void DismissToaster(Toaster toaster) {
            _Instance()._DismissToaster(toaster);
        }

        public static void DismissAllToasters() {
            // Iterates the copy from AllToasters because each dismissal removes the toaster from
            // _anchorOfToaster. Like every static entry point, this goes through _Instance(),
            // which creates the controller if none exists.
            foreach (Toaster toaster in _Instance().AllToasters) {
                DismissToaster(toaster);
            }
        }

        //================================ 

        private void _DismissToaster(Toaster toaster) {
            // Occurs when toaster is cleaning itself after closing.
            // Can occur when cleaning all remaining toasters.
            if (toaster == null) {
                return;
            }

            // Avoid instance destruction.
            _toastersToBeDestroyed.Add(toaster);

            // Anchoring management.
            toaster.OnToasterRequiresDimensionUpdate -= _OnToasterRequiresDimensionUpdate;
            // The toaster must still be registered here, since the dictionary indexer throws for a
            // missing key.
            Anchor anchor = _anchorOfToaster[toaster];
            _toastersAtAnchor[anchor].Remove(toaster);
            _anchorOfToaster.Remove(toaster);
            // From here on _UpdatePositions no longer moves this toaster; only the fade runs.
            _targetPositionOfToaster.Remove(toaster);

            // Layout management.
            _anchorNeedsLayout[anchor] = true;

            // Revoke management reference to let the toaster autofade.
            toaster.FadeOut(() => {
                _toastersToBeDestroyed.Remove(toaster);

                Destroy(toaster.gameObject);

                // The controller destroys itself only when no registered toaster and no pending
                // fade remain, so it outlives every fade it started.
                if (AllToasters.Count == 0 && _toastersToBeDestroyed.Count == 0) {
                    DestroyInstance();
                }
            });
        }

        //================================ 

        private void _PushToasterToAnchor(Toaster toaster, Anchor anchor) {
            // Add the toaster to the anchor's toaster list.
            _toastersAtAnchor[anchor].Add(toaster);
            _anchorOfToaster[toaster] = anchor;

            // Hook up to dimension update so that the toasters can let us know when they
            // request a change in their width/height.
            toaster.OnToasterRequiresDimensionUpdate += _OnToasterRequiresDimensionUpdate;
            
            // Add the toaster's UI to the toaster container.
            RectTransform toasterTransform = toaster.transform as RectTransform;
            // With worldPositionStays false the prefab's local layout values are kept instead of
            // being adjusted to preserve world position.
            toasterTransform.SetParent(_anchorToContainer[anchor], false);

            // Set the pivot matching the anchor.
            Vector2 pivot = Vector2.zero;
            // Anchors and pivot share one point, so the toaster's matching corner or edge sits on
            // the same point of the container; for BottomRight both are (1, 0).
            switch (anchor) {
                case Anchor.TopLeft:
                    pivot = new Vector2(0.0f, 1.0f);
                    break;
                case Anchor.TopCenter:
                    pivot = new Vector2(0.5f, 1.0f);
                    break;
                case Anchor.TopRight:
                    pivot = new Vector2(1.0f, 1.0f);
                    break;

                case Anchor.MiddleLeft:
                    pivot = new Vector2(0.0f, 0.5f);
                    break;
                case Anchor.MiddleRight:
                    pivot = new Vector2(1.0f, 0.5f);
                    break;

                case Anchor.BottomLeft:
                    pivot = new Vector2(0.0f, 0.0f);
                    break;
                case Anchor.BottomCenter:
                    pivot = new Vector2(0.5f, 0.0f);
                    break;
                case Anchor.BottomRight:
                    pivot = new Vector2(1.0f, 0.0f);
                    break;
            }

            toasterTransform.anchorMin = pivot;
            toasterTransform.anchorMax = pivot;
            toasterTransform.pivot = pivot;

            toasterTransform.localScale = Vector3.one;

            Vector2 preferredSize = toaster.ComputePreferredSize();

            // Set target position relative to the anchor, knowing the final toaster size.
            Vector2 position = new Vector2(0, 0);
            // Start one toaster size beyond the anchor's edge so it slides in; for a BottomRight
            // toaster 60 units tall the start is (0, -60), fully below the container bottom
            // because its pivot sits on its bottom edge.
            switch (anchor) {
                case Anchor.TopLeft:
                case Anchor.TopCenter:
                case Anchor.TopRight:
                    position = new Vector2(0, preferredSize.y);
                    break;

                case Anchor.MiddleLeft:
                    position = new Vector2(-preferredSize.x, 0);
                    break;
                case Anchor.MiddleRight:
                    position = new Vector2(preferredSize.x, 0);
                    break;

                case Anchor.BottomLeft:
                case Anchor.BottomCenter:
                case Anchor.BottomRight:
                    position = new Vector2(0, -preferredSize.y);
                    break;
            }

            // Target equals start for now; the layout pass in the next Update replaces it, and
            // only then does the toaster move.
            _targetPositionOfToaster[toaster] = position;
            toasterTransform.anchoredPosition = position;

            // Request layout after any in-transit state has been updated so that
            // we can now include the new toaster upon layout.
            _anchorNeedsLayout[anchor] = true;
        }

        //================================ 

        private void _UpdateLayout() {
            // Iterate anchors.
            foreach (Anchor anchor in Enum.GetValues(typeof(Anchor))) {
                // The flag is cleared before recomputing, so a request raised afterwards triggers
                // another pass next frame.
                if (_anchorNeedsLayout[anchor]) {
                    _anchorNeedsLayout[anchor] = false;
                    List<Toaster> toasters = _toastersAtAnchor[anchor];

                    Vector2 position = Vector2.zero;

                    // Iterate from last toaster to first (considering list is large from bottom to top)
                    for (int i = toasters.Count - 1; i >= 0; --i) {
                        // The newest toaster (last in the list) takes position zero at the anchor
                        // and each older one is pushed outward by the sizes before it. Example at
                        // a bottom anchor with list [A 80 tall, B 60 tall]: B gets (0, 0),
                        // position.y becomes 60, so A gets (0, 60) and sits above B.
                        Toaster currentToaster = toasters[i];

                        // Update the current target position.
                        _targetPositionOfToaster[currentToaster] = position;
                        
                        // Update current toaster dimensions.
                        Vector2 preferredSize = currentToaster.ComputePreferredSize();
                        (currentToaster.transform as RectTransform).sizeDelta = preferredSize;

                        // Prepare position for next toaster.
                        switch (anchor) {
                            case Anchor.TopLeft:
                            case Anchor.TopCenter:
                            case Anchor.TopRight:
                                position.y -= preferredSize.y;
                                break;

                            // Middle anchors stack horizontally: left ones push older toasters
                            // rightward, right ones leftward.
                            case Anchor.MiddleLeft:
                                position.x += preferredSize.x;
                                break;
                            case Anchor.MiddleRight:
                                position.x -= preferredSize.x;
                                break;

                            case Anchor.BottomLeft:
                            case Anchor.BottomCenter:
                            case Anchor.BottomRight:
                                position.y += preferredSize.y;
                                break;

                            default:
                                continue;
                        }
                    }
                }
            }
        }

        //================================ 

        private void _UpdatePositions() {
            // Fraction of the remaining distance covered this frame: with animationSpeed 5 and a
            // 0.02 s frame, t is 0.1, so the toaster closes 10% of the gap, giving an ease-out.
            // Vector3.Lerp clamps t, so values of 1 or more snap straight to the target; the sign
            // of animationSpeed is ignored.
            float amount = Mathf.Abs(animationSpeed) * Time.deltaTime;

            foreach (Toaster toaster in AllToasters) {
                // Get toaster target.
                Vector2 pos = _targetPositionOfToaster[toaster];

                RectTransform rectTransform = toaster.transform as RectTransform;
                // The Vector3 result converts back to Vector2, dropping z.
                rectTransform.anchoredPosition = Vector3.Lerp(rectTransform.anchoredPosition, pos, amount);
            }
        }

        //================================

        private List<Toaster> _toastersToBeDestroyed = new List<Toaster>();

        //================================ 

        // A toaster requested a layout update for its anchor.
        private void _OnToasterRequiresDimensionUpdate(Toaster toaster) {
            // Resizing and restacking happen in the next Update's layout pass; the handler is
            // unsubscribed on dismissal, so this lookup only sees registered toasters.
            Anchor anchor = _anchorOfToaster[toaster];
            _anchorNeedsLayout[anchor] = true;
        }
    }
}
