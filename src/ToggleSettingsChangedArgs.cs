/*
 * Asset carrying the old and new bool values of a toggle settings change.
 */
using UnityEngine;

public class ToggleSettingsChangedArgs : ScriptableObject
{
    public bool OldValue;
    public bool NewValue;
}
