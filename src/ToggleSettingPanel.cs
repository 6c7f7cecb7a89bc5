/*
 * Shows a bool setting on a toggle animator's "IsActive" parameter, optionally inverted. On
 * enable, the animator is set from the stored flag. On a change, the animator's current state is
 * flipped, and OnChangeEvent is raised with the stored value and the flag derived from the new
 * state.
 */
using LorvaTor;
using LorvaTor.Events;
using UnityEngine;

public class ToggleSettingPanel : MonoBehaviour
{
    [SerializeField]
    [Tooltip("Check this if the toggle should display the opposite flag value.")]
    private bool m_DoInvertFlagValue = false;

    [SerializeField]
    private Animator m_ToggleAnimator;

    [SerializeField]
    private GameEvent OnChangeEvent;

    void OnEnable()
    {
        if (m_ToggleAnimator != null)
        {
            SetToggleAnimatorActive(m_ToggleAnimator,
                                         m_DoInvertFlagValue ^                                // XOR with SettingsFlag to deduce Toggle's state value (on/off) and thus the Animator's value (TRUE/FALSE).
                                         MonoSingleton<ApplicationManager>.Instance.GetBoolSettingValueByEvent(OnChangeEvent));
        }
    }

    private void SetToggleAnimatorActive(Animator aAnimator, bool aIsActive) {
        aAnimator.SetBool("IsActive", aIsActive);
    }

    /// <summary>
    /// Flips the animator's current state and maps it back through the inversion, e.g. with
    /// inversion on and the animator previously inactive, the toggle becomes active and NewValue is
    /// true ^ true = false.
    /// </summary>
    public void OnToggleChanged(Animator aAnimator)
    {
        bool previousValue = aAnimator.GetBool("IsActive");
        ToggleSettingsChangedArgs toggleSettingsChangedArgs = ScriptableObject.CreateInstance<ToggleSettingsChangedArgs>();
        toggleSettingsChangedArgs.OldValue = MonoSingleton<ApplicationManager>.Instance.GetBoolSettingValueByEvent(OnChangeEvent);
        toggleSettingsChangedArgs.NewValue = m_DoInvertFlagValue ^ !previousValue;

        OnChangeEvent.Raise(OnChangeEvent, toggleSettingsChangedArgs);
        // The animator is updated only after the event has been raised.
        SetToggleAnimatorActive(aAnimator, !previousValue);
    }
}
