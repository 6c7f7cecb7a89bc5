/*
 * One resource's amount picker: it keeps CurrentAmount within MinResourceAmount and
 * MaxResourceAmount, shows the value, shows an arrow only when it can still move that way, and
 * calls the owner's callback whenever the amount actually changes.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ResourceConversionPanel : MonoBehaviour
{
    [SerializeField]
    private EResourceType m_ResourceType = default;
    public EResourceType ResourceType
    {
        get { return m_ResourceType; }
    }

    [SerializeField]
    private TextMeshProUGUI m_TxtResourceAmount = null;

    [SerializeField]
    private Button m_BtnUpArrow = null;

    [SerializeField]
    private Button m_BtnDownArrow = null;

    private Action<ResourceConversionPanel> m_OnAmountChanged;
    public int CurrentAmount { get; private set; }
    public int MinResourceAmount { get; private set; }
    public int MaxResourceAmount { get; private set; }
    public int ConversionRate { get; private set; }

    public void Initialize(int aMinResourceAmount, int aMaxResourceAmount, int aConversionRate, Action<ResourceConversionPanel> aOnAmountChanged)
    {
        MinResourceAmount = aMinResourceAmount;
        MaxResourceAmount = aMaxResourceAmount;
        // The amount is set before the new rate and callback are stored, so this first set does
        // not call aOnAmountChanged.
        SetResourceAmount(MinResourceAmount);
        ConversionRate = aConversionRate;
        m_OnAmountChanged = aOnAmountChanged;
    }

    public void SetResourceAmount(int aValue)
    {
        // Steps past a limit are clamped, which leaves deltaValue at 0 and calls no callback.
        aValue = Mathf.Clamp(aValue, MinResourceAmount, MaxResourceAmount);
        int deltaValue = aValue - CurrentAmount;
        CurrentAmount = aValue;
        m_TxtResourceAmount.text = CurrentAmount.ToString();
        m_BtnDownArrow.gameObject.SetActive(CurrentAmount > MinResourceAmount);
        m_BtnUpArrow.gameObject.SetActive(CurrentAmount < MaxResourceAmount);
        if (deltaValue != 0 && m_OnAmountChanged != null)
        {
            m_OnAmountChanged(this);
        }
    }

    public void SetMinResourceAmount(int aValue)
    {
        MinResourceAmount = aValue;
        // An amount at or below the new minimum is raised to it; at exactly the minimum the call
        // only refreshes the arrows. Otherwise the amount is above the minimum, so the down arrow
        // is shown.
        if (CurrentAmount <= MinResourceAmount)
        {
            SetResourceAmount(MinResourceAmount);
        }
        else
        {
            m_BtnDownArrow.gameObject.SetActive(true);
        }
    }

    public void SetMaxResourceAmount(int aValue)
    {
        MaxResourceAmount = aValue;
        // Mirrors SetMinResourceAmount: an amount at or above the new maximum is lowered to it,
        // and otherwise the up arrow is shown.
        if (CurrentAmount >= MaxResourceAmount)
        {
            SetResourceAmount(MaxResourceAmount);
        }
        else
        {
            m_BtnUpArrow.gameObject.SetActive(true);
        }
    }

    public void Enable(bool aDoEnable)
    {
        this.enabled = aDoEnable;
        this.gameObject.SetActive(aDoEnable);
    }

    public void IncrementAmount()
    {
        SetResourceAmount(CurrentAmount + 1);
    }

    public void DecrementAmount()
    {
        SetResourceAmount(CurrentAmount - 1);
    }
}
