/*
 * Invokes a serialized UnityEvent once at Start, but only when the reloading state matches the
 * flag.
 */
using UnityEngine;
using UnityEngine.Events;

public class UnityEventOnReloading : MonoBehaviour {
    [SerializeField] private bool m_ActivateWhenReloading = true;
    [SerializeField] private UnityEvent m_Trigger;

    private void Start() {
        // With the flag set to false, the event fires only when the game is not reloading.
        if (m_ActivateWhenReloading == GameManager.Instance.Game.GameFlow.IsReloadingGame) {
            m_Trigger.Invoke();
        }
    }
}
