/*
 * Destroys its own game object as soon as it wakes.
 */
using UnityEngine;

public class DebugOnly : MonoBehaviour
{
    private void Awake()
    {
        Destroy(gameObject);
    }
}
