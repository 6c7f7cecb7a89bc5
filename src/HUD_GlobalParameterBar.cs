/*
 * Drives a stepped progress bar for one global parameter. A Unity UI slider holds the value, and a
 * row of number widgets shows which steps are passed, current or still ahead. Initialize must run
 * first, because it caches the widgets and the step count. SetLevel moves the slider through a
 * DOTween sequence that opens the marker animator, tweens, closes the marker and ends in
 * OnSetLevelFinish, which sets the frame color and the max indicator. As the slider value changes,
 * OnValueChanged recalculates the active widget, and ShowGainHighlight previews a gain counted
 * from that same active index.
 */
using System;
using DG.Tweening;
using LorvaTor;
using UnityEngine;
using UnityEngine.UI;

public class HUD_GlobalParameterBar : MonoBehaviour
{
    [Header("Slider")]
    [SerializeField]
    private Slider GlobalParameterSlider;

    [Header("Highlight Slider")]
    [SerializeField]
    private Slider GainHighlightSlider;
    
    [SerializeField]
    private GameObject MissingRequirementBar;
    
    [Header("Numbers")]
    [SerializeField]
    private GameObject NumbersContainer;
    [SerializeField]
    private GameObject CurrentNumbersContainer;

    [Header("Max Value Indicator")]
    [SerializeField]
    private GameObject MaxValueIndicator;

    [Header("Max or Change of Value Indicator")]
    [SerializeField]
    private GameObject MaxOrChangeOfValueIndicator;

    [Header("Frame")]
    [SerializeField]
    private Image FrameImage;

    [SerializeField]
    private Color FrameIncompleteColor;

    [SerializeField]
    private Color FrameCompleteColor;

    [Header("Animations")]
    [SerializeField]
    private Animator m_BarMarkerAnimator;
    
    [Tooltip("Defines in seconds how long it will take for the bar to move one slider unit")]
    [SerializeField]
    private ScaledFloat AnimationTimePerValueChangeTic = new ScaledFloat(1.0f, ApplicationManager.FeedbackDurationScaler);
    [Tooltip("Defines in seconds how long before the bar starts moving. The bar marker open animation and indicator are activated before this delay.")]
    [SerializeField]
    private ScaledFloat AnimationPreDelay = new ScaledFloat(0.25f, ApplicationManager.FeedbackDurationScaler);
    [Tooltip("Defines in seconds how long we should wait after the bar animation is done. The bar marker close animation is deactivated before this delay, but the indicator is kept on.")]
    [SerializeField]
    private ScaledFloat AnimationPostDelay = new ScaledFloat(0.0f, ApplicationManager.FeedbackDurationScaler);
    [Tooltip("Defines in seconds how long we should keep the indicator on, after the Animation Post Delay. The indicator is deactivated after this delay, and any callbacks are called.")]
    [SerializeField]
    private ScaledFloat IndicatorSustainDelay = new ScaledFloat(0.25f, ApplicationManager.FeedbackDurationScaler);

    /// <summary>
    /// Only one level change runs at a time; SetLevel kills any sequence still playing before it
    /// builds a new one.
    /// </summary>
    private Sequence m_SliderValueChangeTween;
    
    /// <summary>
    /// Slider units per number step, taken from the data set's increase multiplier.
    /// </summary>
    private int m_StepMultiplier;
    /// <summary>
    /// Number of steps the slider range covers, counting both ends.
    /// </summary>
    private int m_SliderStepCount;

    private HUD_GlobalParameterBarNumber[] m_BarNumbers;

    /// <summary>
    /// Index into m_BarNumbers of the Active widget. Index Length - 1 stands for the minimum, and
    /// lower indices stand for higher values.
    /// </summary>
    private int m_CurrentActiveBarNumberIndex;

    /// <summary>
    /// Indexed with the same positions as m_BarNumbers, so it needs at least as many entries.
    /// </summary>
    private HUD_GlobalParameterBarNumber[] m_CurrentNumbers;
    
    public void OnDestroy()
    {
        // Killing without completing stops the slider tween and the queued callbacks, so they
        // don't act on this component after it is destroyed.
        if (m_SliderValueChangeTween != null)
        {
            m_SliderValueChangeTween.Kill(false);
            m_SliderValueChangeTween = null;
        }
    }

    public void Initialize(float aMinValue, float aMaxValue, int aMultiplier)
    {
        m_StepMultiplier = aMultiplier;
        // Example: a slider range of 0 to 18 with multiplier 2 gives round(18 / 2) + 1 = 10 steps.
        // The count comes from the slider's own min and max set in the scene, not from the
        // arguments.
        m_SliderStepCount = Mathf.RoundToInt((GlobalParameterSlider.maxValue - GlobalParameterSlider.minValue) / m_StepMultiplier) + 1;
        m_BarNumbers = NumbersContainer.GetComponentsInChildren<HUD_GlobalParameterBarNumber>();
        // Both widget sets start Initial; the first SetLevel away from the minimum switches the
        // bar numbers to Incomplete.
        SetStateForAllBarNumbers(m_BarNumbers, EGlobalParameterNumberState.Initial);

        m_CurrentNumbers = CurrentNumbersContainer.GetComponentsInChildren<HUD_GlobalParameterBarNumber>();
        SetStateForAllBarNumbers(m_CurrentNumbers, EGlobalParameterNumberState.Initial);

        GlobalParameterSlider.value = aMinValue;

        // Initialize gain slider and its parts
        GainHighlightSlider.value = aMinValue;
        GainHighlightSlider.gameObject.SetActive(false);

        // Start at the last index, which is the minimum end of the row.
        m_CurrentActiveBarNumberIndex = m_BarNumbers.Length - 1;
    }
    
    public void IncreaseLevel(int aIncrease, bool aAnimate = true)
    {
        // aIncrease is added straight to the slider value, in slider units, and the sum is
        // truncated to an int.
        SetLevel((int)(aIncrease + GlobalParameterSlider.value), aAnimate);
    }
    
    public void ShowGainHighlight(bool aHighlight, int aLevel)
    {
        GainHighlightSlider.gameObject.SetActive(aHighlight);    
        // The highlight slider sits aLevel steps above the main value. For example, value 4,
        // aLevel 2 and multiplier 3 give 10.
        GainHighlightSlider.value = aLevel * m_StepMultiplier + GlobalParameterSlider.value;

        // Calculate new active index
        int targetIndex = m_CurrentActiveBarNumberIndex - (int)Math.Abs((GainHighlightSlider.value - GlobalParameterSlider.value) / m_StepMultiplier);

        // Highlight additional bar numbers according to new level
        EGlobalParameterNumberState numberState, currentActiveNumberState, currentInitialNumberState;
        // The step offset reduces back to |aLevel|, so active index 7 with aLevel 2 gives target
        // 5. Turning the highlight on marks bar numbers 5 and 6 Complete, makes current number 5
        // Active and resets current number 7 to Initial. Turning it off sets bar numbers 5 and 6
        // and current number 5 to Initial and current number 7 to Active.
        if (aHighlight)
        {
            numberState = EGlobalParameterNumberState.Complete;
            currentActiveNumberState = EGlobalParameterNumberState.Active;
            currentInitialNumberState = EGlobalParameterNumberState.Initial;
        }
        else
        {
            numberState = EGlobalParameterNumberState.Initial;
            currentActiveNumberState = EGlobalParameterNumberState.Initial;
            currentInitialNumberState = EGlobalParameterNumberState.Active;
        }

        for (int i = targetIndex; i < m_CurrentActiveBarNumberIndex; i++)
        {
            m_BarNumbers[i].SetState(numberState);
        }

        // Calling with false, the same aLevel and an unchanged active index undoes exactly what
        // the earlier call with true set.
        m_CurrentNumbers[targetIndex].SetState(currentActiveNumberState);
        m_CurrentNumbers[m_CurrentActiveBarNumberIndex].SetState(currentInitialNumberState);
    }

    public void ShowMissingParamHighlight(bool aHighlight)
    {
        MissingRequirementBar.SetActive(aHighlight);
    }

    public void SetLevel(int aLevel, bool aAnimate = false)
    {
        // Leaving the minimum turns every bar number Incomplete before the tween starts;
        // OnSetLevelFinish turns them back to Initial if the slider ends at the minimum again.
        if (Mathf.Approximately(GlobalParameterSlider.value, GlobalParameterSlider.minValue) && !Mathf.Approximately(aLevel, GlobalParameterSlider.value))
        {
            SetStateForAllBarNumbers(m_BarNumbers, EGlobalParameterNumberState.Incomplete);
        }
        
        // Shown for every change; OnSetLevelFinish hides it again unless the maximum was reached.
        MaxOrChangeOfValueIndicator.SetActive(true);
        
        if (m_SliderValueChangeTween != null)
        {
            // Kill(false) leaves the slider where the old tween stopped and drops that sequence's
            // remaining callbacks, so the new tween starts from the current position.
            m_SliderValueChangeTween.Kill(false);
        }

        float valueDifference = aLevel - GlobalParameterSlider.value;
        // Tween time grows with distance: at 1 second per tic, going from 4 to 7 takes 3 seconds
        // before scaling. Without animation the time is 0, but the pre, post and sustain intervals
        // are still appended, so OnSetLevelFinish always runs after a delay.
        ScaledFloat tweenIntervalTime = new ScaledFloat(aAnimate ? AnimationTimePerValueChangeTic * Mathf.Abs(valueDifference) : 0f, ApplicationManager.FeedbackDurationScaler);
        
        m_SliderValueChangeTween = DOTween.Sequence().AppendCallback(() =>
        {
            // The marker opens only when animating and the sequence has some length. The close
            // callback uses the same test, so every Open is matched by a Close.
            if (aAnimate && AnimationPreDelay + tweenIntervalTime + AnimationPostDelay > 0)
            {
                m_BarMarkerAnimator.SetTrigger("Open");
            }
        }).AppendInterval(AnimationPreDelay).Append(GlobalParameterSlider.DOValue(aLevel, tweenIntervalTime)).AppendInterval(AnimationPostDelay).AppendCallback(() =>
        {
            if (aAnimate && AnimationPreDelay + tweenIntervalTime + AnimationPostDelay > 0)
            {
                m_BarMarkerAnimator.SetTrigger("Close");
            }
        }).AppendInterval(IndicatorSustainDelay).AppendCallback(OnSetLevelFinish);
    }

    public void OnSetLevelFinish()
    {
        // Reaching the maximum leaves MaxOrChangeOfValueIndicator on and sets the frame to its
        // complete color.
        if (Mathf.Approximately(GlobalParameterSlider.value, GlobalParameterSlider.maxValue)) 
        {
            MaxValueIndicator.SetActive(true);
            FrameImage.color = FrameCompleteColor;
        }
        else 
        {
            MaxValueIndicator.SetActive(false);
            MaxOrChangeOfValueIndicator.SetActive(false);
            FrameImage.color = FrameIncompleteColor;

            // Back at the minimum, the active index and all bar numbers return to their state
            // after Initialize; m_CurrentNumbers are left as they are.
            if (Mathf.Approximately(GlobalParameterSlider.value, GlobalParameterSlider.minValue))
            {
                m_CurrentActiveBarNumberIndex = m_BarNumbers.Length - 1;
                SetStateForAllBarNumbers(m_BarNumbers, EGlobalParameterNumberState.Initial);
            }
        }
    }
    
    public void TooltipUiIndicator(bool aEnabled)
    {
        // Sets the same frame color as OnSetLevelFinish, so whichever runs last decides the color.
        FrameImage.color = aEnabled ? FrameCompleteColor : FrameIncompleteColor;
    }
    
    public void ShowAffectedFeedback(bool aShow)
    {
        var animatorOption = aShow ? "Open" : "Close";
        // Uses the same Open and Close triggers as the SetLevel sequence.
        m_BarMarkerAnimator.SetTrigger(animatorOption);
    }
    
    private void SetStateForAllBarNumbers(HUD_GlobalParameterBarNumber[] aBarNumbers, EGlobalParameterNumberState aState)
    {
        for (int i = 0; i < aBarNumbers.Length; i++)
        {
            aBarNumbers[i].SetState(aState);
        }
    }

    private void UpdateActiveBarNumber()
    {
        // The index counts down as the value rises. With 10 steps, normalized 0.5 gives 5 and
        // normalized 1 gives 0. Normalized 0 gives 10, which lies outside a 10-entry array, so the
        // range test ignores it.
        int currentBarNumberIndex = (int)(m_SliderStepCount * (1 - GlobalParameterSlider.normalizedValue));
        if (currentBarNumberIndex != m_CurrentActiveBarNumberIndex && currentBarNumberIndex >= 0 && currentBarNumberIndex < m_BarNumbers.Length)
        {
            // A larger index means the value went down, so the widgets from the new index back to
            // the old active one become Incomplete.
            if (m_CurrentActiveBarNumberIndex < currentBarNumberIndex)
            {
                for (int i = currentBarNumberIndex; i >= m_CurrentActiveBarNumberIndex; i--)
                {
                    m_BarNumbers[i].SetState(EGlobalParameterNumberState.Incomplete);
                    m_CurrentNumbers[i].SetState(EGlobalParameterNumberState.Incomplete);
                }
            }
            else
            {
                // Otherwise the value went up, and every widget after the new index up to the end
                // of the array is set Complete, not only the ones just passed.
                for (int i = currentBarNumberIndex + 1, count = m_BarNumbers.Length - 1; i <= count; i++)
                {
                    m_BarNumbers[i].SetState(EGlobalParameterNumberState.Complete);
                    m_CurrentNumbers[i].SetState(EGlobalParameterNumberState.Complete);
                }
            }
            
            // The new index is set Active last, overriding the state the loops gave it.
            m_BarNumbers[currentBarNumberIndex].SetState(EGlobalParameterNumberState.Active);
            m_CurrentNumbers[currentBarNumberIndex].SetState(EGlobalParameterNumberState.Active);
            
            m_CurrentActiveBarNumberIndex = currentBarNumberIndex;
        }
    }

    public void OnValueChanged()
    {
        // Recomputes the active widget from the slider's current position, so each intermediate
        // value during a tween updates the numbers.
        UpdateActiveBarNumber();
    }
}
