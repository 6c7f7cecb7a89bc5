/*
 * Hides its own GameObject on wake when running on Android or iOS players.
 */
using UnityEngine;

public class MobileOptimizer : MonoBehaviour {

    void Awake () {

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            gameObject.SetActive(false);
        }
    }
}
