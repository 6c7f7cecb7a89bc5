/*
 * Asset carrying the old and new animation speed variables of one settings change.
 */
using LorvaTor.Variables;
using UnityEngine;

public class AnimationSpeedSettingsChangedArgs : ScriptableObject
{
    public AnimationSpeedVariable OldValue;
    public AnimationSpeedVariable NewValue;
}
