// Stand-in for UnityEngine.UI's ScrollRect (Unity UI): the scroll position (normalized, 0..1 on each axis)
// held as state, kept in step with the vertical scrollbar, raising onValueChanged when set; no content
// is laid out or moved.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private float m_ScrollSensitivity = 1f;
        [SerializeField] private Scrollbar m_VerticalScrollbar;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        /// <summary>
        /// Assigning a scrollbar here does not move the listener, unlike Unity, whose setter moves
        /// it to the new scrollbar at once.
        /// </summary>
        public Scrollbar verticalScrollbar { get { return m_VerticalScrollbar; } set { m_VerticalScrollbar = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }
        public Vector2 velocity { get; set; }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public Vector2 normalizedPosition
        {
            get { return m_NormalizedPosition; }
            set
            {
                Vector2 clamped = new Vector2(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y));
                if (clamped == m_NormalizedPosition) return;
                m_NormalizedPosition = clamped;
                if (m_VerticalScrollbar != null) m_VerticalScrollbar.SetValueWithoutNotify(clamped.y);
                // Raised here as soon as the position changes. Unity's ScrollRect raises it from
                // LateUpdate once the content has moved.
                m_OnValueChanged.Invoke(clamped);
            }
        }

        public float verticalNormalizedPosition { get { return m_NormalizedPosition.y; } set { normalizedPosition = new Vector2(m_NormalizedPosition.x, value); } }

        // The vertical scrollbar and the scroll position follow each other.
        protected override void OnEnable() { if (m_VerticalScrollbar != null) m_VerticalScrollbar.onValueChanged.AddListener(SetVerticalPosition); }
        protected override void OnDisable() { if (m_VerticalScrollbar != null) m_VerticalScrollbar.onValueChanged.RemoveListener(SetVerticalPosition); }
        private void SetVerticalPosition(float value) { verticalNormalizedPosition = value; }
    }
}
