/*
 * Fades a CanvasGroup in when enabled. Once the pointer has entered any registered item and then
 * left them all, it fades the group out and deactivates the GameObject. Show and Hide each cancel
 * the opposite fade and ignore repeat calls while their own fade runs, with the coroutine handles
 * serving as the flags for this. The coroutines run on CoreApplication.Instance rather than on
 * this object, so they keep running after deactivation and are stopped explicitly in OnDestroy.
 * Showing also hides every listed exclusive-use system that is currently active.
 */
using System.Collections.Generic;
using UnityEngine;
using TorsaNix.Foundation;

namespace TorsaNix.UserInterface
{
    public class PointerOverSystem : MonoBehaviour
    {
        [SerializeField]
        private CanvasGroup _target;

        [SerializeField]
        private float _fadeTime = 0.4f;

        [SerializeField]
        private List<PointerOverItem> _pointerItems;

        [SerializeField] private PointerOverSystem[] _pointerSystemsForExclusiveUse;

        private Coroutine _coroutineFadeIn;
        private Coroutine _coroutineFadeOut;

        /// <summary>
        /// Set once the pointer is over an item after Show. Without it, a panel shown while the
        /// pointer is elsewhere would start hiding at once.
        /// </summary>
        private bool _enterDetected;


        private void OnEnable()
        {
            Show();
        }

        private void OnDestroy()
        {
            if (_coroutineFadeIn != null) CoreApplication.Instance.StopCoroutine(_coroutineFadeIn);
            if (_coroutineFadeOut != null) CoreApplication.Instance.StopCoroutine(_coroutineFadeOut);
        }

        public void Switch()
        {
            // Reactivating is enough to show the panel, because OnEnable calls Show.
            if (isActiveAndEnabled)
                Hide();
            else
                gameObject.SetActive(true);
        }

        public void Show()
        {
            if (_coroutineFadeIn != null) return;
            foreach (var pointerOverSystem in _pointerSystemsForExclusiveUse)
            {
                if (pointerOverSystem.isActiveAndEnabled) pointerOverSystem.Hide();
            }

            if (_coroutineFadeOut != null)
            {
                CoreApplication.Instance.StopCoroutine(_coroutineFadeOut);
                _coroutineFadeOut = null;
            }

            _enterDetected = false;
            _coroutineFadeIn = CoreApplication.Instance.StartCoroutine(FadeIn());
        }

        private System.Collections.IEnumerator FadeIn()
        {
            while (_target.alpha < 1)
            {
                // Example: with a fade time of 0.4 at 60 fps, each frame adds about 0.042, so a
                // full fade takes roughly 24 frames.
                _target.alpha += Time.deltaTime / _fadeTime;
                yield return null;
            }

            _coroutineFadeIn = null;
        }

        public void Hide()
        {
            if (_coroutineFadeOut != null) return;
            if (_coroutineFadeIn != null)
            {
                CoreApplication.Instance.StopCoroutine(_coroutineFadeIn);
                _coroutineFadeIn = null;
            }

            _coroutineFadeOut = CoreApplication.Instance.StartCoroutine(FadeOut());
        }

        private System.Collections.IEnumerator FadeOut()
        {
            while (_target.alpha > 0)
            {
                _target.alpha -= Time.deltaTime / _fadeTime;
                yield return null;
            }

            // Deactivation happens only after alpha reaches 0. Enabling the object again later
            // triggers Show through OnEnable.
            gameObject.SetActive(false);
            _coroutineFadeOut = null;
        }

        private void LateUpdate()
        {
            var isOverSomething = false;
            foreach (var pointerOverItem in _pointerItems)
            {
                if (pointerOverItem.IsPointerOver)
                {
                    _enterDetected = true;
                    isOverSomething = true;
                    break;
                }
            }

            // Hides only after the pointer has entered at least one item since Show and is now
            // over none of them.
            if (_enterDetected && !isOverSomething)
            {
                Hide();
            }
        }

        public void AddItem(PointerOverItem item)
        {
            _pointerItems.Add(item);
        }

        public void RemoveItem(PointerOverItem item)
        {
            _pointerItems.Remove(item);
        }
    }
}
