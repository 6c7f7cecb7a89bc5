/*
 * Deactivates its GameObject when passed true and activates it when passed false.
 */
using UnityEngine;

public class InactiveSelf : MonoBehaviour
{
    public void SetInactive(bool aValue)
    {
        gameObject.SetActive(!aValue);
    }
}
