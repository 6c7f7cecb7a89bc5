/*
 * Extends the counter to show the value over the maximum, as in 3/9, and colors the maximum part
 * by whether it has been reached. A combined indicator stays lit once the maximum is hit.
 * Initialize sets the maximum and should run before SetCounter, since with a maximum of 0 any
 * value of zero or more counts as reached.
 */
using LorvaTor;
using UnityEngine;
using UnityEngine.UI;

public class HUD_GlobalParameterCounterWithMaximum : HUD_GlobalParameterCounter
{
    [Header("Maximum Value Indicator")]
    [SerializeField]
    private GameObject MaximumValueIndicator;

    [Header("Change and Maximum Value Indicator")]
    [SerializeField]
    private GameObject ChangeAndMaximumValueIndicator;

    [Header("Colors")]
    [SerializeField]
    Color NumeratorColor;

    [SerializeField]
    Color DenominatorIncompleteColor;

    [SerializeField]
    Color DenominatorCompleteColor;
    
    public int m_MaxCounterValue { get; private set; }

    protected override string GetCounterText()
    {
        // The denominator switches to the complete color once the value reaches or passes the
        // maximum. Both colors go into rich-text color tags as RGBA hex.
        Color denominatorColor = m_CounterValue < m_MaxCounterValue ? DenominatorIncompleteColor : DenominatorCompleteColor;

        return $"<color=#{ColorUtility.ToHtmlStringRGBA(NumeratorColor)}>{m_CounterValue}</color>" +
               $"<color=#{ColorUtility.ToHtmlStringRGBA(denominatorColor)}>/{m_MaxCounterValue}</color>";
    }

    protected override void PreUpdateCounterText()
    {
        base.PreUpdateCounterText();
        ChangeAndMaximumValueIndicator.SetActive(true);
        MaximumValueIndicator.SetActive(m_CounterValue >= m_MaxCounterValue);
    }

    protected override void PostUpdateCounterText()
    {
        base.PostUpdateCounterText();

        // At or above the maximum, the combined indicator stays on after the update.
        if (m_CounterValue < m_MaxCounterValue)
        {
            ChangeAndMaximumValueIndicator.SetActive(false);
        }
    }

    public void Initialize(int aMaxValue)
    {
        m_MaxCounterValue = aMaxValue;
    }
}
