/*
 * A component that stops slow scroll movement and applies shared settings to its ScrollRect. On
 * Start it caches the ScrollRect and starts a coroutine that wakes at a fixed interval and zeroes
 * any axis whose speed is above zero but below the settings' minimum. It also copies the
 * mouse-wheel sensitivity from a ScrollRectSettings asset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// utility class to control ScrollRect behaviour
    /// </summary>
    [RequireComponent(typeof(ScrollRect))]
    public class ScrollRectController : MonoBehaviour
    {
        /// <summary>
        /// Static and read only in Start, so a change affects controllers started afterwards, not
        /// ones already running.
        /// </summary>
        public static float VeclocityCheckInterval = 0.3f;

        public ScrollRectSettings ScrollRectSettings;
        ScrollRect m_scrollRect;

        IEnumerator m_scrollVelocityCheck;

        void Start()
        {
            m_scrollRect = GetComponent<ScrollRect>();

            m_scrollVelocityCheck = CheckScrollVelocity(VeclocityCheckInterval);
            StartCoroutine(m_scrollVelocityCheck);
            // Runs after m_scrollRect is assigned, since ApplySettings returns early without it.
            ApplySettings();
        }

        IEnumerator CheckScrollVelocity(float interval)
        {
            while (true)
            {
                yield return new WaitForSeconds(interval);

                // Skipping instead of exiting keeps the loop alive, so a ScrollRect or settings
                // asset that appears later is picked up on the next tick.
                if (!m_scrollRect)
                    continue;
                if (!ScrollRectSettings)
                    continue;

                var absVel = new Vector2(Mathf.Abs(m_scrollRect.velocity.x), Mathf.Abs(m_scrollRect.velocity.y));

                if (m_scrollRect.vertical)
                {
                    // Example with the default minimum of 7: a vertical velocity of -3 has
                    // magnitude 3 and is set to 0, -10 is kept, and 0 is left as it is.
                    if (absVel.y > 0 && absVel.y < ScrollRectSettings.m_MinScrollVelocity)
                        m_scrollRect.velocity = new Vector2(m_scrollRect.velocity.x, 0);
                }
                if (m_scrollRect.horizontal)
                {
                    if (absVel.x > 0)
                    {
                        if (absVel.x < ScrollRectSettings.m_MinScrollVelocity)
                            m_scrollRect.velocity = new Vector2(0, m_scrollRect.velocity.y);
                    }
                }
            }
        }

        public void ApplySettings()
        {
            if(!m_scrollRect)
                return;
            if(!ScrollRectSettings)
                return;

            ScrollRectSettings.Apply(m_scrollRect);
        }

    }

    [CreateAssetMenu(menuName = "Utils/ScrollRectSettings (for ScrollRectController)")]
    public class ScrollRectSettings : ScriptableObject
    {
        [Tooltip("Minimum absolute velocity of both axis of ScrollRect.velocity: will stop the scroll velocity when between this number and zero. This will effectively save some draw calls")]
        public float m_MinScrollVelocity = 7f;

        [Tooltip("ScrollRect.sensitivity for windows platforms")]
        public float m_MouseWheelSensitivity_Windows = 50f;

        [Tooltip("ScrollRect.sensitivity for OSX mac platforms")]
        public float m_MouseWheelSensitivity_OSX = 1.7f;

        /// <summary>
        /// Only scrollSensitivity is set here; the minimum velocity is used by the controller's
        /// coroutine instead.
        /// </summary>
        public void Apply(ScrollRect aScrollRect)
        {
            if(!aScrollRect)
                return;

            aScrollRect.scrollSensitivity = m_MouseWheelSensitivity_Windows;
        }
    }

}
