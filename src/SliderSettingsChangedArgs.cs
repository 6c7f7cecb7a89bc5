/*
 * Asset carrying the old and new float values of a slider settings change.
 */
using UnityEngine;

public class SliderSettingsChangedArgs : ScriptableObject
{
    public float OldValue;
    public float NewValue;
}
