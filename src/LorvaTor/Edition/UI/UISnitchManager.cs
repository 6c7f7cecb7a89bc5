/*
 * A singleton that attaches a UISnitch to every active Canvas and collects, from each snitch's
 * raycast callback, the first hit object into lastHitResultItems. Enabling attaches snitches, and
 * disabling removes them. A coroutine started in Awake rechecks every half second for canvases
 * without a snitch and, if it finds any, rebuilds the whole set. The first snitch to report after
 * a rebuild becomes the lead, and each later report from it clears the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor.Edition.UI
{
    public class UISnitchManager : MonoBehaviour
    {
        public List<UISnitch> snitches = new List<UISnitch>();
        /// <summary>
        /// Set by the first report after a rebuild and cleared by DisableSnitches.
        /// </summary>
        private UISnitch leadSnitch;

        public List<GameObject> lastHitResultItems = new List<GameObject>();

        private Canvas[] canvases;

        private IEnumerator m_scrollVelocityCheck;

        #region Instance

        public static UISnitchManager Instance { get; private set; }

        #endregion

        private void Awake()
        {
            if (Instance != null)
            {
                // A second instance destroys its own GameObject, and the first stays registered.
                Debug.LogError("Already instanciated " + GetType());
                Destroy(gameObject);
                return;
            }

            Instance = this;

            m_scrollVelocityCheck = CheckCanvases(0.5f);
            StartCoroutine(m_scrollVelocityCheck);
        }

        private IEnumerator CheckCanvases(float interval)
        {
            while (true)
            {
                // Scaled-time wait, so checks pause while Time.timeScale is 0.
                yield return new WaitForSeconds(interval);

                if (enabled == false)
                {
                    continue;
                }

                bool foundNewCanvas = false;
                Canvas[] c = FindObjectsOfType<Canvas>();
                for (int i = 0; i < c.Length; i++)
                {
                    // One canvas without a snitch is enough to rebuild snitches on every canvas,
                    // not only on the new one.
                    if (c[i].GetComponent<UISnitch>() == null)
                        foundNewCanvas = true;
                }
                if (foundNewCanvas == true)
                {
                    EnableSnitches();
                }
            }
        }

        private void OnEnable()
        {
            EnableSnitches();
        }

        private void OnDisable()
        {
            DisableSnitches();
        }

        private void EnableSnitches()
        {
            // Rebuilds from an empty set and an empty hit list, adding one snitch per canvas
            // found.
            DisableSnitches();
            canvases = FindObjectsOfType<Canvas>();
            for (int i = 0; i < canvases.Length; i++)
            {
                AddSnitch(canvases[i]);
            }
        }

        private void AddSnitch(Canvas canvas)
        {
            UISnitch s = canvas.gameObject.AddComponent<UISnitch>();
            s.OnRaycast.AddListener(OnSnitchRaycast);
            snitches.Add(s);
        }

        private void OnSnitchRaycast(UISnitch snitch)
        {
            if (leadSnitch == null)
            {
                leadSnitch = snitch;
            }
            else if (leadSnitch == snitch)
            {
                // The lead reporting again starts a fresh collection, so the list holds hits
                // reported since the lead's latest report.
                lastHitResultItems.Clear();
            }
            // Only the first result of each snitch is kept.
            if (snitch.results.Count > 0)
            {
                lastHitResultItems.Add(snitch.results[0].gameObject);
            }
        }

        private void DisableSnitches()
        {
            for (int i = 0; i < snitches.Count; i++)
            {
                // Entries become null when their canvas or component has been destroyed elsewhere.
                if (snitches[i] == null)
                    continue;

                snitches[i].OnHit.RemoveAllListeners();
                Destroy(snitches[i]);
            }
            snitches.Clear();
            leadSnitch = null;
            lastHitResultItems.Clear();
        }
    }
}
