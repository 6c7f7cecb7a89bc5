/*
 * Runs a given coroutine on this component, then invokes a stored callback once that coroutine has
 * finished.
 */
using System.Collections;
using UnityEngine;
using System;

namespace TorsaNix.Utils
{
    public class CoroutineHelp : MonoBehaviour
    {
        /// <summary>
        /// Holds one callback for the whole component, so a second Init before the first coroutine
        /// ends makes both run the newer action.
        /// </summary>
        private Action _actionAfterCoroutine;

        public void Init(IEnumerator coroutine, Action actionAfterCoroutine)
        {
            _actionAfterCoroutine = actionAfterCoroutine;
            StartCoroutine(PlayCoroutine(coroutine));
        }

        private IEnumerator PlayCoroutine(IEnumerator coroutine)
        {
            yield return coroutine;

            _actionAfterCoroutine();
        }
    }
}
