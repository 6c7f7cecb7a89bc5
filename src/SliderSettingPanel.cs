/*
 * Connects a slider to a float setting that is looked up through OnChangeEvent. On enable, it
 * loads the stored value and records it as a baseline. Each movement raises OnChangeEvent with the
 * stored and new values. On release, if the value moved away from the baseline, it raises
 * OnChangeWhenReleasedEvent and resets the baseline.
 */
using LorvaTor;
using LorvaTor.Events;
using UnityEngine;
using UnityEngine.UI;

public class SliderSettingPanel : MonoBehaviour
{
    [Tooltip("The slider we are listening to.")]
    [SerializeField]
    private Slider m_Slider;

    [Header("Events")]
    [Tooltip("Event is continously raised while the slider is moved.")]
    [SerializeField]
    private GameEvent OnChangeEvent;
    [Tooltip("Event is raised when the slider has been released, if the slider has been moved.")]
    [SerializeField]
    private GameEvent OnChangeWhenReleasedEvent;

    /// <summary>
    /// Value at enable or at the last reported release; OnPointerUp compares the slider against it.
    /// </summary>
    private float m_OriginalSliderValue;

    void OnEnable()
    {
        // Set the initialized value of "SLIDER" from configure file
        m_Slider.value = MonoSingleton<ApplicationManager>.Instance.GetFloatSettingValueByEvent(OnChangeEvent);
        m_OriginalSliderValue = m_Slider.value;
    }

    public void OnValueChanged(float aNewSoundValue)
    {
        SliderSettingsChangedArgs sliderSettingsChangedArgs = ScriptableObject.CreateInstance<SliderSettingsChangedArgs>();
        // The old value is read from the setting on every call rather than cached, so it reflects
        // whatever the setting holds at that moment.
        sliderSettingsChangedArgs.OldValue = MonoSingleton<ApplicationManager>.Instance.GetFloatSettingValueByEvent(OnChangeEvent);
        sliderSettingsChangedArgs.NewValue = aNewSoundValue;

        // Check if a change event has been registered
        if (OnChangeEvent != null)
        {
            OnChangeEvent.Raise(OnChangeEvent, sliderSettingsChangedArgs);
        }
    }

    public void OnPointerUp()
    {
        // Exact float equality, so releasing without moving the slider raises nothing.
        if (m_OriginalSliderValue == m_Slider.value)
        {
            return;
        }

        // OnChangeEvent is also the key for reading the stored value, so without it no release
        // event is raised.
        if (OnChangeEvent == null)
        {
            return;
        }

        SliderSettingsChangedArgs sliderSettingsChangedArgs = ScriptableObject.CreateInstance<SliderSettingsChangedArgs>();
        sliderSettingsChangedArgs.OldValue = MonoSingleton<ApplicationManager>.Instance.GetFloatSettingValueByEvent(OnChangeEvent);
        sliderSettingsChangedArgs.NewValue = m_Slider.value;

        // The baseline is updated before raising, so a second release at the same value raises
        // nothing.
        m_OriginalSliderValue = m_Slider.value;
        OnChangeWhenReleasedEvent.Raise(OnChangeWhenReleasedEvent, sliderSettingsChangedArgs);
    }
}
