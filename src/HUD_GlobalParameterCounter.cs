/*
 * Shows a numeric counter whose new value appears after an optional delay, framed by a change
 * indicator. SetCounter stores the value at once and starts a coroutine. The coroutine runs a pre
 * hook, waits, writes the text, waits again, hides the indicator and runs a post hook. Subclasses
 * change the text and the hooks.
 */
using System.Collections;
using LorvaTor;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HUD_GlobalParameterCounter : MonoBehaviour
{
    [Header("Text")]
    [SerializeField]
    private TextMeshProUGUI CounterText;

    [Header("Change of Value Indicator")]
    [SerializeField]
    private GameObject ChangeOfValueIndicator;

    [Header("Delays")]
    [SerializeField]
    private float PreCounterTextChangeDelay;

    [SerializeField]
    private float PostCounterTextChangeDelay = 2f;

    [Header("FX")]
    [SerializeField]
    private ParticleSystem FXAnimation;

    [Header("Highlights")]
    [SerializeField]
    private Image GainHighlight;
    
    [SerializeField]
    private Image MissingRequirementHighlight;
    
    /// <summary>
    /// Updated as soon as SetCounter is called, before the text shows it.
    /// </summary>
    public int m_CounterValue { get; private set; }

    /// <summary>
    /// The default text is the plain number; subclasses can add formatting.
    /// </summary>
    protected virtual string GetCounterText()
    {
        return m_CounterValue.ToString();
    }

    protected virtual void PreUpdateCounterText()
    {
    }

    protected virtual void PostUpdateCounterText()
    {
    }
    
    public void TriggerFXAnimation()
    {
        FXAnimation.Play();
    }

    public void SetCounter(int aValue, bool aWithDelays)
    {
        this.m_CounterValue = aValue;
        // Calls are not queued: each one starts its own coroutine. The text is read when the wait
        // ends, so an earlier coroutine shows the latest stored value.
        StartCoroutine(UpdateCounterText(aWithDelays));
    }
    
    public void SetCounter(int aValue)
    {
        SetCounter(aValue, true);
    }
    
    private IEnumerator UpdateCounterText(bool aWithDelays)
    {
        PreUpdateCounterText();

        ChangeOfValueIndicator.SetActive(true);
        
        // A negative delay skips the wait, as does calling without delays.
        if (aWithDelays && PreCounterTextChangeDelay >= 0)
        {
            yield return new WaitForSeconds(PreCounterTextChangeDelay);
        }

        CounterText.text = GetCounterText();
        
        if (aWithDelays && PostCounterTextChangeDelay >= 0)
        {
            yield return new WaitForSeconds(PostCounterTextChangeDelay);
        }

        // Hidden by whichever running coroutine reaches this point first.
        ChangeOfValueIndicator.SetActive(false);

        PostUpdateCounterText();
    }
    
    public void ShowHighlight(bool aHighlight)
    {
        GainHighlight.enabled = aHighlight;
    }

    public void ShowMissingRequirementHighlight(bool aHighlight)
    {
        MissingRequirementHighlight.enabled = aHighlight;
    }
}
