/*
 * Checkbox widget for bool parameters that returns its on state as the argument.
 */
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DebugAutoToggle : BaseAutoElement
{
    [SerializeField]
    private Toggle m_Toggle;

    [SerializeField]
    private TextMeshProUGUI m_text;

    public override object GetValue()
    {
        return m_Toggle.isOn;
    }

    public override void Initialize(ParameterInfo aParam)
    {
        if (aParam.ParameterType != typeof(bool))
            throw new ArgumentException("Invalid parameter type");

        // An optional parameter's declared default sets the starting state; otherwise the prefab's
        // state is kept.
        if(aParam.IsOptional)
            m_Toggle.isOn = (bool)aParam.RawDefaultValue;

        m_text.text = aParam.Name;
    }
}
